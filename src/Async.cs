using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace VideoToDroid
{
    public delegate void Dlg();

    public enum ReenteranceMode
    {
        /// <summary>
        /// While the same method still runs from an earlier Do, a new Do does not run it again.
        /// </summary>
        Bypass
    }

    /// <summary>
    /// Runs work on a background thread. Callers wait by polling IsCompleted alone, so once the
    /// work has failed, IsCompleted throws its exception on the polling thread instead of letting
    /// it end the program on the worker.
    /// </summary>
    public static class Async
    {
        static List<MethodInfo> lRunning = new List<MethodInfo>();

        public static IAsyncResult Do(Dlg d, ReenteranceMode rMode)
        {
            Result r = new Result();
            lock (lRunning)
            {
                if (rMode == ReenteranceMode.Bypass && lRunning.Contains(d.Method))
                {
                    r.Finish(null);
                    return r;
                }
                lRunning.Add(d.Method);
            }

            Thread t = new Thread(delegate()
            {
                Exception eError = null;
                try { d(); }
                catch (Exception e) { eError = e; }
                lock (lRunning) lRunning.Remove(d.Method);
                r.Finish(eError);
            });
            t.IsBackground = true;
            t.Start();
            return r;
        }

        private class Result : IAsyncResult
        {
            ManualResetEvent mDone = new ManualResetEvent(false);
            Exception eError;

            public void Finish(Exception e)
            {
                eError = e;
                mDone.Set();
            }

            public bool IsCompleted
            {
                get
                {
                    if (!mDone.WaitOne(0)) return false;
                    if (eError != null) throw new TargetInvocationException(eError);
                    return true;
                }
            }

            public WaitHandle AsyncWaitHandle { get { return mDone; } }
            public object AsyncState { get { return null; } }
            public bool CompletedSynchronously { get { return false; } }
        }
    }
}
