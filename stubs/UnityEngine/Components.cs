// A stand-in for the Unity engine: the components src/ uses, keeping their state so that a job
// can be observed (Animator parameters, the clip an AudioSource played, a body's velocity).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
    }

    public class AudioClip : Object { }

    /// Plays its clip when its object turns active (play on awake), and one-shots; remembers the last.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        /// Stand-in host API: the clip last played, muted or not.
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip c) { lastPlayed = c; }
        internal override void Activated() { if (clip != null) lastPlayed = clip; }
    }

    /// Its velocity moves the body each fixed step; no gravity, no geometry.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;

        public void AddTorque(float torque) { angularVelocity += torque; }

        internal void Step(float dt)
        {
            if (dt == 0) return;
            transform.position += (Vector3)(velocity * dt);
            if (angularVelocity != 0) transform.rotation = transform.rotation * Quaternion.Euler(0, 0, angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Audio
{
    /// Stand-in: the namespace's mixer; src/ names the namespace only.
    internal class AudioMixer : Object { }
}

namespace UnityEngine.EventSystems
{
    /// Stand-in: the namespace's event system; src/ names the namespace only.
    internal class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    /// A plain stand-in for the ad service: nothing is shown; a shown ad reports Finished.
    public static class Advertisement
    {
        public static bool isSupported = true;
        static bool initialized;

        public static void Initialize(string gameId) { initialized = true; }
        public static bool IsReady() { return initialized; }
        public static void Show(ShowOptions options)
        {
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
