using System.Collections;
using System.Data.SqlClient;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// Summary description for XWUtils.
    /// </summary>
    public class XWUtils
    {
        #region 变量

            /// <summary>
            /// The synchronized wrapper serializes single Hashtable operations. The
            /// check-then-create in SendMessage spans two such operations, so it runs under the
            /// table's SyncRoot, and each Queue is created synchronized.
            /// </summary>
            public static Hashtable usersMessageQueue = Hashtable.Synchronized(new Hashtable());
        
        #endregion

        #region 方法
            /// <summary>
            /// Queues a message per user. A user's queue is created on the first message sent to
            /// that user.
            /// </summary>
            public static void SendMessage(object toUserId, object message)
            {
                Queue queue;
                lock (usersMessageQueue.SyncRoot)
                {
                    queue = (Queue)usersMessageQueue[toUserId];
                    if (queue == null)
                    {
                        usersMessageQueue[toUserId] = queue = Queue.Synchronized(new Queue());
                    }
                }
                queue.Enqueue(message);
            }
        #endregion
    }
}
