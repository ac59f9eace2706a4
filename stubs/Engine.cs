// Stand-in for the Unity engine's player loop, driven by the host a frame at a time. A frame
// calls Start once on each live MonoBehaviour before its first Update, then Update, then moves
// the coroutines on by Time.deltaTime of game time. Those methods are private to the game's
// scripts, so they are called by name, as the engine does.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static double clock;
        static int frame;

        // True while a coroutine has not yet ended.
        public static bool Busy
        {
            get { return routines.Count > 0; }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        // Drops the live objects of the scene before, as a scene load does.
        internal static void Clear()
        {
            behaviours.Clear();
            started.Clear();
            routines.Clear();
        }

        // Runs the coroutine at once to its first yield.
        internal static void StartCoroutine(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.resumeAt = clock + (wait == null ? 0f : wait.seconds);
                routine.frame = frame;
            }
            else
            {
                routines.Remove(routine);
            }
        }

        public static void Frame()
        {
            frame++;
            clock += Time.deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (started.Add(behaviour)) { Call(behaviour, "Start"); }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Call(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.frame < frame && clock >= routine.resumeAt) { Step(routine); }
            }
            Input.mouseButtonUp = false;
        }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Call(behaviour, "OnApplicationQuit");
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null) { info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null); }
        }
    }
}
