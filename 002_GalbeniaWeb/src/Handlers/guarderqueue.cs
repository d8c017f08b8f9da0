/*
 * Hand-off between request threads and the GuarderWriter thread. Add enqueues items under a lock
 * on the queue and then signals WaitHandle to wake the writer.
 */
using System.Collections.Generic;
using System.Threading;

namespace Galbenia.Web.Handlers
{
    internal static class GuarderQueue
    {
        public static readonly Queue<GuarderItem> Queue;
        public static readonly ManualResetEvent WaitHandle;

        internal static bool HackModuleStarted { get; set; }

        static GuarderQueue()
        {
            Queue = new Queue<GuarderItem>();
            WaitHandle = new ManualResetEvent(false);
        }

        public static void Add(GuarderItem item)
        {
            // Items are dropped until GuarderWriter's static constructor has started its thread
            // and set this flag.
            if (!HackModuleStarted) return;
            bool lockTaken = false;
            try
            {
                lockTaken = false;
                Monitor.Enter(Queue,ref lockTaken);
                Queue.Enqueue(item);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(Queue);
            }
            // Signalled after the lock is released, so the woken writer can take the lock at once.
            // The ManualResetEvent stays signalled until the writer resets it.
            WaitHandle.Set();
        }

    }
}
