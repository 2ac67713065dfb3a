// A stand-in for the Unity engine: rendering and UI components, which only hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
    public class CanvasGroup : Behaviour { public float alpha = 1; }
    public class Light : Behaviour { public Color color = Color.white; }
    public class Material { public Color color = Color.white; }
    public class Renderer : Component { public Material material = new Material(); }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        /// <summary>
        /// This stub only records the trigger name, unlike Unity, where SetTrigger drives the
        /// animator's state machine.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Color color = Color.white; }
    public class Button : Behaviour { }
    /// <summary>
    /// Here value is a plain field; Unity's Slider clamps it to its min and max.
    /// </summary>
    public class Slider : Behaviour { public float value, maxValue = 1; }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour { public string text = ""; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public InputButton button;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
