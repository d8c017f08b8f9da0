/*
 * Keeps per-category message queues in memory so that clients without a socket can poll for chat
 * messages. Both tables are keyed by the etypeid value concatenated with a connection string, so
 * "E01" with "db1" gives "E01db1". AddUsersMessageQueue must create the incoming queue before
 * AddMessageNoSocketCache can enqueue into it. GetMessageNoSocketCache drains that queue into a
 * second, persistent list for the same key and returns that list. Entries stay in the list until
 * DeleteSameUserMessage removes them after they reach the client.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Collections;
using System.Web;
using System.Net.Sockets;


namespace CarpaServer.IMServer
{
    public static class ServerMessageNoSocketCache
    {
        //声明一个哈希表存放用户连接guid和数据库名的一个队列
        private static Hashtable usersMessageQueue = Hashtable.Synchronized(new Hashtable());
        //声明一个哈希表以类别id和数据库名拼接为索引key，存放这个多个用户的list以供变动时向他们添加消息
        private static Hashtable sameUsersMessageTable = Hashtable.Synchronized(new Hashtable());


        /// <summary>
        /// 先添加一个该类别下用户信息队列，在消息添加时打开（消息收到时,保存到指定队列里）
        /// </summary>
        /// <param name="guidObj">GUID对象里包括连接GUID，数据库，类别ID</param>
        public static void AddUsersMessageQueue(HashObject guidObj)
        {
            //队列的键
            string key = Convert.ToString(guidObj["etypeid"])+Convert.ToString(UserInfo.ConnectionString);

            // A new queue is built before the lock and is simply discarded when the key already
            // exists.
            Queue messageQueue = new Queue();

            // The synchronized wrapper only makes single calls atomic, so the lock keeps the
            // ContainsKey check and the Add together and stops two callers adding the same key.
            lock (usersMessageQueue)
            {
                if (!usersMessageQueue.ContainsKey(key))
                {
                    usersMessageQueue.Add(key, messageQueue);
                }
            }
        }

        /// <summary>
        ///  删除该类别下用户信息队列-
        /// </summary>
        /// <param name="guidObj">GUID对象里包括连接GUID，数据库，类别ID</param>
        public static void DeleteUsersMessageQueue(HashObject guidObj)
        {

            // The key must match the one that was used when the queue was added, or nothing is
            // removed.
            string key = Convert.ToString(guidObj["etypeid"])+Convert.ToString(guidObj["constring"]);

            lock (usersMessageQueue)
            {
                if (usersMessageQueue.ContainsKey(key))
                {
                    usersMessageQueue.Remove(key);
                }
            }
        }


        /// <summary>
        /// 将消息添加到所有在该类别下的用户的队列中
        /// </summary>
        /// <param name="guidObj">guid信息对象，包含该队列的键</param>
        /// <param name="messageObj">消息对象</param>
        /// <returns>返回当前时间（改方法内在保存消息后保存消息时间时调</returns>
        public static DateTime AddMessageNoSocketCache(HashObject guidObj, HashObject messageObj)
        {
            // The same timestamp is written into the message and returned, so the caller can store
            // a matching time.
            DateTime now = DateTime.Now;//当前系统时间
            messageObj["createdate"] = now.ToString();

            string key = Convert.ToString(guidObj["etypeid"])+Convert.ToString(UserInfo.ConnectionString);

            // The queue for this key must already exist, because the result is locked and used
            // without a null check.
            Queue messageQueue = (Queue)usersMessageQueue[key];

            // Locking the queue itself keeps this enqueue from interleaving with the drain loop in
            // GetMessageNoSocketCache.
            lock (messageQueue)
            {
                messageQueue.Enqueue(messageObj);
            }

            return now;
        }


        /// <summary>
        /// 判断该用户是否有新消息，有就返回新消息
        /// </summary>
        /// <param name="guidObj">用户的GUID对象</param>
        /// <returns>新消息集合</returns>
        public static IHashObjectList GetMessageNoSocketCache(HashObject guidObj)//guidObj{constring etypeid GUID }
        {
            string key = Convert.ToString(guidObj["etypeid"])+ Convert.ToString(guidObj["constring"]);
            

            // The result is null when no queue exists for the key, and the check below handles
            // that case.
            Queue messageQueue = (Queue)usersMessageQueue[key];

            //刚加入类别的时候新建一个相同用户的消息队列
            AddSameUsersMessageList(guidObj);

            if (messageQueue != null && messageQueue.Count > 0)
            {
                IHashObject messageObj;//消息对象

                lock (messageQueue)
                {
                    // Every pending message is moved out while the lock is held, so a message
                    // enqueued meanwhile waits for the next poll.
                    while (messageQueue.Count > 0)
                    {
                        messageObj = (IHashObject)messageQueue.Dequeue();
                        //将消息存到相同用户消息队列中
                        AddSameUserMessageNoSocketCache(guidObj, messageObj);
                    }
                }
            }

            //取出类别下同一账户的消息
            return GetSameUserMessageNoSocketCache(guidObj);
        }

        
        /// <summary>
        /// 建立数据库和列表队列一一对应表
        /// </summary>
        /// <param name="guidObj">类别ID，数据库</param>
        public static void AddSameUsersMessageList(HashObject guidObj)
        { 
            //队列的键
            string key = Convert.ToString(guidObj["etypeid"])+Convert.ToString(guidObj["constring"]);
            
            IHashObjectList messageQueue = new HashObjectList();

            lock (sameUsersMessageTable)
            {
                if (!sameUsersMessageTable.ContainsKey(key))
                {
                    sameUsersMessageTable.Add(key, messageQueue);
                }
            }
        }

        /// <summary>
        /// 将消息存到相同用户队列中
        /// </summary>
        /// <param name="guidObj">GUID对象</param>
        /// <param name="messageObj">消息对象</param>
        public static void AddSameUserMessageNoSocketCache(IHashObject guidObj, IHashObject messageObj)
        {
            string key =Convert.ToString(guidObj["etypeid"])+ Convert.ToString(guidObj["constring"]);

            //获得以该账户为索引这个账号的队列，type是HashObjectList
            IHashObjectList messageQueue = (IHashObjectList)sameUsersMessageTable[key];

            lock (messageQueue)
            {
                // A message is skipped if the list already contains it, so delivering it again
                // does not duplicate it.
                if (!messageQueue.Contains(messageObj))
                    messageQueue.Add(messageObj);
            }
        }

        /// <summary>
        /// 返回该用户新的消息
        /// </summary>
        /// <param name="guidObj">GUID对象</param>
        /// <returns>新的消息集合</returns>
        public static IHashObjectList GetSameUserMessageNoSocketCache(IHashObject guidObj)
        {
            string key = Convert.ToString(guidObj["etypeid"])+Convert.ToString(guidObj["constring"]);

            IHashObjectList messageQueue = (IHashObjectList)sameUsersMessageTable[key];

            // Returns the live list stored in the table, not a copy, so later adds and removes
            // show through this reference.
            return messageQueue;
        }

        /// <summary>
        /// 当消息成功向客户端发出之后从队列内删除
        /// </summary>
        public static void DeleteSameUserMessage (IHashObject guidObj, IHashObject messageObj)
        {
            string key = Convert.ToString(guidObj["etypeid"])+Convert.ToString(guidObj["constring"]);

            IHashObjectList messageQueue = (IHashObjectList)sameUsersMessageTable[key];

            lock (messageQueue)
            {
                // The loop walks backwards so that removing an item does not shift the indexes
                // still to be visited.
                for (int i = messageQueue.Count - 1; i >= 0; i--)
                {
                    IHashObject _messageObj= messageQueue[i];

                    // Items are matched on their "random" value, with an empty string as the
                    // default. Two entries whose random is "a" are both removed, and entries that
                    // have no random value match a message that has none.
                    if (_messageObj.GetValue<string>("random", string.Empty) == messageObj.GetValue<string>("random", string.Empty))
                        messageQueue.Remove(_messageObj);
                }
            }
        }
    }
}
