/*
 * Runs one low-priority background thread, started from the static constructor. The thread waits
 * on GuarderQueue.WaitHandle and takes everything in the queue each time it is signalled.
 */
using System.Collections.Generic;
using Galbenia.Logging;
using System.Threading;

namespace Galbenia.Web.Handlers
{
    internal static class GuarderWriter
    {
        private static Thread writeThread;

        static GuarderWriter()
        {
            writeThread = new Thread(DoWrite);
            writeThread.Priority = ThreadPriority.Lowest;
            // A background thread does not keep the process alive at shutdown.
            writeThread.IsBackground = true;
            writeThread.Start();
            GuarderQueue.HackModuleStarted = true;
            Log.Info("HackWriter 启动");
        }

        internal static void Start(){
 
        }

        private static void DoWrite()
        {
            Log.Info("HackWriter 开始");
            IList<GuarderItem> items;
            while (writeThread.IsAlive)
            {
                GuarderQueue.WaitHandle.WaitOne();
                // The event is reset right after waking and before draining, so an Add that
                // arrives during the drain sets it again and triggers another pass instead of
                // being missed.
                GuarderQueue.WaitHandle.Reset();
                items = new List<GuarderItem>();//防止多线程导出死锁，要快速离开lock
                lock (GuarderQueue.Queue)
                {
                    while (GuarderQueue.Queue.Count > 0)
                    {
                        items.Add(GuarderQueue.Queue.Dequeue());
                    }
                }
            }
        }


    }
}
