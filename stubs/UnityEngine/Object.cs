// A stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour), Instantiate that clones and Destroy. Plain, with only what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// ToString gives only the name in this stub, whereas Unity's Object.ToString adds the type
        /// in parentheses after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Clone(original, null, false, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Clone(original, parent, false, null, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Cloner.Clone(original, null, true, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Cloner.Clone(original, parent, true, position, rotation);
        }

        /// Destroys the object at the end of the frame, or t seconds of game time later.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!ReferenceEquals(obj, null)) Engine.ScheduleDestroy(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool isAsset;
        Transform transformComponent;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transformComponent = new Transform();
            Attach(transformComponent);
            Engine.Register(this);
        }

        public Transform transform { get { return transformComponent; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy
        {
            get { return activeFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            if (c is Transform t)
            {
                // A UI object's RectTransform takes the place of its Transform.
                t.CopyPlace(transformComponent);
                components[components.IndexOf(transformComponent)] = t;
                t.owner = this;
                transformComponent = t;
                return c;
            }
            Attach(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return default(T);
        }

        internal void RemoveComponent(Component c) { components.Remove(c); }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            bool now = activeInHierarchy;
            if (was != now) Engine.ActiveChanged(this, now);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        internal bool seen;
        internal virtual void Activated() { }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && mb.awoken)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    /// Instantiate: copies a GameObject with its children and components; references that point
    /// inside the copied tree point into the copy.
    static class Cloner
    {
        internal static T Clone<T>(T original, Transform parent, bool placed, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component comes back as the very same
            // instance here, unlike Unity, whose Instantiate returns a new copy of it.
            if (source == null) return original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject copy = CloneTree(source, map, made);
            foreach (var pair in map)
                if (pair.Value is Object) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.parentTransform = null;
            copy.transform.SetParent(parent, placed);
            if (placed)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            foreach (GameObject g in made) Engine.Register(g);
            Engine.Instantiated(made);
            if (original is GameObject) return (T)(object)copy;
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject g, Dictionary<object, object> map, List<GameObject> made)
        {
            var c = (GameObject)RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
            map[g] = c;
            made.Add(c);
            foreach (Component comp in g.components)
                map[comp] = RuntimeHelpers.GetUninitializedObject(comp.GetType());
            foreach (Transform child in g.transform.children)
                CloneTree(child.gameObject, map, made);
            return c;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        static List<FieldInfo> Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var list)) return list;
            list = new List<FieldInfo>();
            for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    list.Add(f);
            fieldCache[t] = list;
            return list;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Every instance field is copied here, private and non-serialized ones included,
            // whereas Unity's Instantiate copies only serialized fields and leaves the rest as a
            // new instance would have them.
            foreach (FieldInfo f in Fields(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
            if (to is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
            if (to is Component k) k.seen = false;
            if (to is GameObject g) { g.isAsset = false; g.destroyed = false; }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            if (v is Object) return v;
            if (v is Array a && !a.GetType().GetElementType().IsValueType)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) n.Add(Remap(e, map));
                return n;
            }
            if (v is IDictionary dict)
            {
                var n = (IDictionary)Activator.CreateInstance(v.GetType());
                foreach (DictionaryEntry e in dict) n[e.Key] = e.Value;
                return n;
            }
            return v;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped in this stub; Unity's HeaderAttribute keeps it in a public
        /// header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }
}
