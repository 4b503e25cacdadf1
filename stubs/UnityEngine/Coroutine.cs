// Stand-in for the Unity engine: Coroutine, and the runner that steps coroutines once a frame.
// A yielded null (or any other value) waits a frame; WaitForSeconds waits on game time;
// a yielded Coroutine or IEnumerator (run nested) is waited for; a CustomYieldInstruction (WWW) is
// waited on until done; an AsyncOperation is done already.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        private int readyFrame;
        private float resumeAt;
        private Coroutine waitingFor;
        private CustomYieldInstruction custom;

        private Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.attachedTo.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            running.Add(c);
            c.Step();
            return c;
        }

        private void Step()
        {
            while (true)
            {
                bool more;
                try { more = routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (done) return;
                if (!more)
                {
                    Finish();
                    return;
                }
                object y = routine.Current;
                readyFrame = Time.frameCount + 1;
                resumeAt = 0f;
                waitingFor = null;
                custom = null;
                switch (y)
                {
                    case WaitForSeconds w:
                        resumeAt = Time.time + w.m_Seconds;
                        return;
                    case Coroutine other:
                        if (other.done) continue;
                        // Here any number of coroutines may wait on the same coroutine, while
                        // Unity logs an error when a second coroutine waits for one that is
                        // already awaited.
                        waitingFor = other;
                        return;
                    case CustomYieldInstruction cy:
                        custom = cy;
                        return;
                    case AsyncOperation _:
                        continue;
                    case IEnumerator nested:
                        Coroutine child = Start(owner, nested, null);
                        if (child == null || child.done) continue;
                        waitingFor = child;
                        return;
                    default:
                        return;
                }
            }
        }

        private void Finish()
        {
            done = true;
            foreach (Coroutine c in running.ToArray())
                if (c.waitingFor == this && !c.done) c.Step();
        }

        private bool Ready()
        {
            if (waitingFor != null) return waitingFor.done;
            if (custom != null) return !custom.keepWaiting;
            if (Time.frameCount < readyFrame) return false;
            return Time.time >= resumeAt;
        }

        // Steps every coroutine that is due.
        internal static void RunDue()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (c.owner.isDestroyed) { c.done = true; continue; }
                if (c.Ready()) c.Step();
            }
            running.RemoveAll(c => c.done);
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in running)
                if (ReferenceEquals(c.owner, owner) && match(c)) c.done = true;
        }

        internal static void StopAll(MonoBehaviour owner) => Stop(owner, c => true);

        internal static void Clear() => running.Clear();
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
