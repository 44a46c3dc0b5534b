// The stand-in's own player loop, not Unity's API: the start hands it its scene builder, starts a
// scene and runs frames of a fixed 1/60 s of simulated time, never sleeping, calling the scripts
// in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class StandInLoop
    {
        public const float frameTime = 1f / 60f;
        // Builds the scene of a build index; Awake is held back until it returns.
        public static Action<int> sceneBuilder;
        public static int frameCount;
        internal static bool building;
        internal static int sceneToLoad = -1;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int steppedAt;
            public bool endOfFrame;
        }

        // Simulated real time since the start, in seconds.
        public static double time
        {
            get { return frameCount / 60.0; }
        }

        public static void Start(int scene)
        {
            frameCount = 0;
            Time.timeScale = 1f;
            Load(scene);
        }

        // Runs frames until stop() answers true after one, or the seconds pass.
        public static void Run(float seconds, Func<bool> stop)
        {
            for (int end = frameCount + (int)Math.Round(seconds * 60f); frameCount < end; )
            {
                Frame();
                if (stop())
                    return;
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                    mb.Call("Update");
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && !r.endOfFrame && r.steppedAt < frameCount && time >= r.resumeAt)
                    Step(r);
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.endOfFrame)
                    Step(r);
            DestroyPending();
            if (sceneToLoad >= 0)
            {
                int scene = sceneToLoad;
                sceneToLoad = -1;
                Load(scene);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.steppedAt = frameCount;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.endOfFrame = routine.body.Current is WaitForEndOfFrame;
            WaitForSecondsRealtime wait = routine.body.Current as WaitForSecondsRealtime;
            // Any other yielded value resumes on the next frame, whereas Unity holds a
            // WaitForSeconds for its scaled seconds.
            routine.resumeAt = wait == null ? 0.0 : time + wait.waitTime;
        }

        // The awoken behaviours of the scene, ready to be checked one by one as the frame goes.
        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.awoken && mb)
                        live.Add(mb);
            return live;
        }

        static void DestroyPending()
        {
            foreach (Object obj in toDestroy.ToArray())
                if (obj is GameObject go)
                    go.Remove();
                else
                    obj.destroyed = true;
            toDestroy.Clear();
            routines.RemoveAll(r => !r.owner);
        }

        static void Load(int scene)
        {
            foreach (GameObject go in objects.ToArray())
                go.Remove();
            routines.Clear();
            toDestroy.Clear();
            building = true;
            sceneBuilder(scene);
            building = false;
            foreach (GameObject go in objects.ToArray())
                go.AwakeAll();
            DestroyPending();
        }
    }
}
