/*
 * Stand-in for the Unity engine: the UI components that src/ binds; they hold their values.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
