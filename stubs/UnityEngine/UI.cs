// A stand-in for the Unity engine's UI: Text, Image, Button, Slider, Canvas. Nothing is drawn;
// each keeps its state, and a Button's onClick listeners can be invoked by the host.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1f;
        float current;
        public float value { get { return current; } set { current = value < 0 ? 0 : value > maxValue ? maxValue : value; } }
    }

    public class Canvas : Behaviour { }
}
