// Stand-in for the Unity engine's UI controls: the state the game's scripts set and read.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class Image : Component
    {
    }
}
