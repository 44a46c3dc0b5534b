// Stand-in for Unity's Vector2 (the engine is not here).
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public static Vector2 zero
        {
            get { return new Vector2(); }
        }
    }
}
