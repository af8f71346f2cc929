// Stand-in for UnityEngine (Unity's engine API): the player loop, which the host calls, plus Time,
// coroutines (Coroutine, WaitForSeconds ...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stand-in only: runs Unity's frames. The host and the tests call it.</summary>
    public static class FrameLoop
    {
        /// <summary>Raised once a frame after Update; other stand-ins advance their own work by Time.deltaTime.</summary>
        public static event Action onFrame;
        /// <summary>Exceptions thrown by the game's messages and coroutines (logged, as Unity does, and kept here).</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        internal static bool inFrame;
        static double fixedClock;

        /// <summary>Runs one frame of dt seconds: Start, Update, onFrame, coroutines, LateUpdate,
        /// FixedUpdate (as many fixed steps of Time.fixedDeltaTime as fit, as Unity does), then the end of
        /// frame: WaitForEndOfFrame coroutines and the pending Destroy.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            inFrame = true;
            try
            {
                foreach (MonoBehaviour mb in World.behaviours.ToArray())
                    if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; Messages.Call(mb, "Start"); }
                CallAll("Update");
                onFrame?.Invoke();
                Coroutines.Step(false);
                CallAll("LateUpdate");
                float frameDelta = Time.deltaTime;
                while (fixedClock + Time.fixedDeltaTime <= Time.timeAsDouble + 1e-6 && Time.fixedDeltaTime > 0)
                {
                    fixedClock += Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    CallAll("FixedUpdate");
                }
                Time.deltaTime = frameDelta;
                Coroutines.Step(true);
                World.ProcessDestroys();
            }
            finally { inFrame = false; }
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in World.behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled && Messages.Has(mb, message)) Messages.Call(mb, message);
        }

        /// <summary>Steps frames of dt (the last one shorter) until that many unscaled seconds have passed.</summary>
        public static void Advance(float seconds, float dt = 1f / 35f)
        {
            double left = seconds;
            while (left > 1e-6)
            {
                float step = (float)Math.Min(dt, left);
                Step(step);
                left -= step;
            }
        }

        /// <summary>Destroys every object and clears all state, so that a test starts clean.</summary>
        public static void Reset()
        {
            World.Reset();
            Coroutines.Clear();
            onFrame = null;
            errors.Clear();
            fixedClock = 0;
            Time.Reset();
            Resources.Clear();
            SceneManagement.SceneManager.Reset();
        }
    }

    public static class Time
    {
        static double now, unscaledNow;
        public static float time { get { return (float)now; } }
        public static double timeAsDouble { get { return now; } }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledNow += dt;
            deltaTime = dt * timeScale;
            now += deltaTime;
            frameCount++;
        }
        internal static void Reset()
        {
            now = unscaledNow = 0;
            deltaTime = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running coroutine: a stack of IEnumerators stepped by the frame loop.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        // what it waits for
        internal int readyFrame;
        internal double readyTime;
        internal bool endOfFrame;
        internal Coroutine waitFor;
        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            Coroutine co = new Coroutine { owner = owner, methodName = methodName };
            co.stack.Push(routine);
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object is inactive");
                co.done = true;
                return co;
            }
            running.Add(co);
            Run(co);   // runs at once up to its first yield, as in Unity
            return co;
        }

        static void Run(Coroutine co)
        {
            co.readyFrame = 0; co.readyTime = -1; co.endOfFrame = false; co.waitFor = null;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(co); return; }
                if (co.done) return;   // stopped from inside
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        Finish(co);
                        // those waiting on it go on at once, as in Unity
                        foreach (Coroutine waiting in running.ToArray())
                            if (waiting.waitFor == co && !waiting.done) Run(waiting);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds w) { co.readyTime = Time.timeAsDouble + w.seconds; return; }
                if (y is WaitForEndOfFrame) { co.endOfFrame = true; co.readyFrame = FrameLoop.inFrame ? Time.frameCount : Time.frameCount + 1; return; }
                if (y is Coroutine other) { if (!other.done) { co.waitFor = other; return; } continue; }
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.readyFrame = Time.frameCount + 1;   // null, WaitForFixedUpdate, anything else: next frame
                return;
            }
        }

        static void Finish(Coroutine co) { co.done = true; running.Remove(co); }

        static bool Ready(Coroutine co, bool endPhase)
        {
            if (co.endOfFrame != endPhase) return false;
            if (co.waitFor != null) return co.waitFor.done;
            if (co.readyTime >= 0) return Time.timeAsDouble >= co.readyTime - 1e-5;
            return Time.frameCount >= co.readyFrame;
        }

        internal static void Step(bool endPhase)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null) { Finish(co); continue; }
                if (Ready(co, endPhase)) Run(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in running.ToArray()) if (co.owner == (Object)owner && co.methodName == methodName) Finish(co);
        }
        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running.ToArray()) if (ReferenceEquals(co.owner, owner)) Finish(co);
        }
        internal static void Clear() { foreach (Coroutine co in running) co.done = true; running.Clear(); }
    }
}
