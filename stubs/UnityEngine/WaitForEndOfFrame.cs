// Stand-in for Unity's WaitForEndOfFrame (the engine is not here).
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
