// Stand-in for Unity's UI Text (the engine is not here): keeps the text; it draws nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
