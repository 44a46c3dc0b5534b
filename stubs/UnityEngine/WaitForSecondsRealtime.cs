// Stand-in for Unity's WaitForSecondsRealtime (the engine is not here): a wait in unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime
    {
        public float waitTime;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }
    }
}
