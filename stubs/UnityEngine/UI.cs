// Stand-in for the game engine's UI components (the engine is not on these machines): they hold their
// values and draw nothing.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // onValueChanged is what a drag calls after it sets the value.
    public class Slider : Behaviour
    {
        public float value;
        public Action onValueChanged;
    }

    public class Canvas : Behaviour { }

    public class GraphicRaycaster : Behaviour { }

    public class CanvasScaler : Behaviour { }
}
