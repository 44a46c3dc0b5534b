// Stand-in for Unity's MonoBehaviour (the engine is not here): Awake, Start and Update are found
// by name, private ones too, and called by StandInLoop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        // Runs the coroutine up to its first yield now, as Unity does.
        public void StartCoroutine(IEnumerator routine)
        {
            StandInLoop.StartRoutine(this, routine);
        }

        // Calls the method after the given time, in scaled time.
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeAfter(methodName, time));
        }

        IEnumerator InvokeAfter(string methodName, float time)
        {
            for (; time > 0f; time -= Time.deltaTime)
                yield return null;
            Call(methodName);
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
