// Stand-in for the Unity engine's coroutines (not Unity itself): a coroutine runs at once to its
// first yield, then resumes as Unity resumes it: null or a number next frame, WaitForSeconds after
// that much game time, a nested routine or Coroutine when it ends, an AsyncOperation when done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal Coroutines.Phase m_Phase;
        internal Func<bool> m_Ready;
        internal int m_Frame;
    }

    internal static class Coroutines
    {
        internal enum Phase { Frame, Fixed, EndOfFrame }
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            Coroutine co = new Coroutine { m_Owner = owner, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                co.m_Done = true;
                return co;
            }
            s_Running.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in s_Running.Where(c => c.m_Owner == (object)owner && which(c)).ToList())
            {
                co.m_Done = true;
                s_Running.Remove(co);
            }
        }
        internal static void Clear() { s_Running.Clear(); }

        internal static void Resume(Phase phase)
        {
            foreach (Coroutine co in s_Running.ToList())
            {
                if (co.m_Done || co.m_Phase != phase || co.m_Frame == Time.frameCount && phase != Phase.EndOfFrame) continue;
                if (co.m_Ready != null && !co.m_Ready()) continue;
                Advance(co);
            }
        }

        static void Advance(Coroutine co)
        {
            co.m_Ready = null;
            co.m_Phase = Phase.Frame;
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; co.m_Stack.Clear(); }
                if (!more)
                {
                    if (co.m_Stack.Count > 0) co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; s_Running.Remove(co); }
                    continue;
                }
                object y = top.Current;
                co.m_Frame = Time.frameCount;
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                if (y is Coroutine other) { co.m_Ready = () => other.m_Done; return; }
                if (y is WaitForSeconds w) { float until = Time.time + w.m_Seconds; co.m_Ready = () => Time.time >= until - 1E-5f; return; }
                if (y is AsyncOperation op) { co.m_Ready = () => op.isDone; return; }
                return;
            }
        }
    }
}
