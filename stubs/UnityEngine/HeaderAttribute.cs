// Stand-in for Unity's HeaderAttribute (the engine is not here): an inspector label only.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
