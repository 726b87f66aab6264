// Stand-in of Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, AsyncOperation.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        object waiting;
        float resumeAt;
        int steppedFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        internal bool Runs(IEnumerator r) { return routine == r; }

        /// <summary>Whether what it waits for has come; the end-of-frame pass serves only WaitForEndOfFrame.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (waiting is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || steppedFrame == Engine.FrameCount) return false;
            if (waiting is WaitForSeconds) return Time.time >= resumeAt;
            if (waiting is AsyncOperation op) return op.isDone;
            if (waiting is WWW www) return www.isDone;
            if (waiting is Coroutine co) return co.done;
            return true;
        }

        internal void MoveNext()
        {
            steppedFrame = Engine.InFrame ? Engine.FrameCount : -1;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { done = true; owner.coroutines.Remove(this); return; }
            waiting = routine.Current;
            if (waiting is WaitForSeconds w) resumeAt = Time.time + w.seconds;
            if (waiting is IEnumerator nested) waiting = Engine.StartCoroutine(owner, nested, null);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        readonly Action complete;
        public bool allowSceneActivation = true;
        /// <summary>
        /// Stored only; loads are not ordered by it as they are in Unity.
        /// </summary>
        public int priority;

        internal AsyncOperation(Action complete) { this.complete = complete; }

        public bool isDone { get; private set; }
        public float progress { get; private set; }

        /// <summary>One frame to reach 0.9 (loaded, waiting to activate), then the level is activated.</summary>
        internal void Step()
        {
            if (progress < 0.9f) { progress = 0.9f; return; }
            if (!allowSceneActivation) return;
            complete();
            progress = 1f;
            isDone = true;
        }
    }
}
