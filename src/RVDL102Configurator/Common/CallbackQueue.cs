/*
 * Holds parameterless callbacks first-in, first-out, so handlers run in the order they were
 * pushed. Pop returns null rather than throwing when nothing is queued.
 */
using System.Collections.Generic;

namespace RVDL102Configurator
{
    /// <summary>
    /// Handler of the next reply, run by Form1 when a frame is decoded
    /// </summary>
    public delegate void UserCallBack();
}

namespace RVDL102Configurator.Common
{
    public class CallbackQueue
    {
        private Queue<UserCallBack> queue = new Queue<UserCallBack>();

        public void Push(UserCallBack callback)
        {
            queue.Enqueue(callback);
        }
        public UserCallBack Pop()
        {
            if(queue.Count > 0)
            {
                return queue.Dequeue();
            }

            // Callers must treat null as an empty queue.
            return null;
        }

        public int Count
        {
            get
            {
                return queue.Count;
            }
        }
        public void Clear()
        {
            queue.Clear();
        }
    }
}
