// A stand-in for the Unity engine: Transform and RectTransform, a plain parent/child hierarchy
// with local position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        internal void CopyPlace(Transform old)
        {
            parentTransform = old.parentTransform;
            children = old.children;
            localPos = old.localPos;
            localRot = old.localRot;
            localScl = old.localScl;
            foreach (Transform c in children) c.parentTransform = this;
            if (parentTransform != null)
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (wasActive != nowActive) Engine.ActiveChanged(gameObject, nowActive);
        }

        /// <summary>
        /// Private here, while Unity exposes lossyScale as a public read-only property.
        /// </summary>
        Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return localPos;
                return parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPos) + parentTransform.position;
            }
            set
            {
                if (parentTransform == null) { localPos = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPos = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// Turns the forward axis toward the target, keeping up toward world up.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Plain fields in this stub that move nothing, whereas in Unity setting anchors or
        /// sizeDelta changes the rect's layout.
        /// </summary>
        public Vector2 anchorMin, anchorMax, sizeDelta;
    }
}
