// A plain stand-in for the Unity engine's UI components that the scripts use; nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float maxValue = 1, value;
    }

    public class Text : Component
    {
        public string text;
    }
}
