// Stand-in for Unity's UnityEngine.Object (the engine is not here): a destroyed object tests
// false, as in Unity.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            StandInLoop.toDestroy.Add(obj);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }
}
