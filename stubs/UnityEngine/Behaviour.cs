// Stand-in for Unity's Behaviour (the engine is not here).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
