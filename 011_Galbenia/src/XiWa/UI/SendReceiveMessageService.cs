/*
 * Page service for user-to-user messages, which it saves in the xw_Message table through a
 * DbHelper and also passes through per-user in-memory queues held in XWUtils.usersMessageQueue.
 * SendMessage writes one row per receiver inside a transaction and hands each message to
 * XWUtils.SendMessage only after the commit. ReceiveMessage serves a user from their queue once
 * one is registered; on the first call it loads unread rows from the table, clears their isnew
 * flag and registers an empty synchronized queue for that user. Each method that queries
 * xw_Message first calls XWTableManager.CreateMessage with its DbHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.UI{
    /// <summary>
    /// 发送接收消息页面服务。
    /// </summary>
    public class SendReceiveMessageService : PageService
    {
        /// <summary>
        /// 初始化页面服务。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 发送消息方法。
        /// </summary>
        /// <param name="data">请求中包含的数据。</param>
        /// <returns>返回结果。</returns>
        [WebMethod]
        public IHashObject SendMessage(IHashObject data)
        {
            // The send time is formatted once as a string and reused for every row, every
            // delivered message and the returned result, so all copies match.
            data["senddate"] = DateTime.Now.ToString();
            IHashObject returnResult = new HashObject();
            using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper())
            {
                Queue receiversMessageQueue = new Queue();

                XWTableManager.CreateMessage(dbHelper);
                string currentUserGuid = InternalUtils.GetLoginUserGuid();
                //开始事务
                try
                {
                    dbHelper.BeginTransaction();
                    //往数据库表插入数据
                    HashObject receiverIds=(HashObject)data["receiverid"];
                    HashObject receiversMessageQueues=new HashObject();
                    // Only the keys of the receiverid hash are used, each as one receiver id, and
                    // its values are ignored; for keys A and B, two rows are inserted and two
                    // messages are collected.
                    foreach(string key in receiverIds.Keys)
                    {
                        HashObject aMessage=new HashObject();
                        string sql = "insert xw_Message(senderid,receiverid,senddate,message) values(@senderid,@receiverid,@senddate,@message)";
                        dbHelper.AddParameter("@senderid", currentUserGuid);
                        dbHelper.AddParameter("@receiverid", key);
                        dbHelper.AddParameter("@senddate", data["senddate"]);
                        dbHelper.AddParameter("@message", data["message"]);

                        aMessage["senderid"] = currentUserGuid;
                        aMessage["receiverid"] = key;
                        aMessage["senddate"] = data["senddate"];
                        aMessage["message"] = data["message"];

                        // Messages are collected here and delivered after the commit, so a failed
                        // insert rolls back all rows and none of them is delivered.
                        receiversMessageQueues.Add(key, aMessage);

                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    //提交事务
                    dbHelper.CommitTransaction();

                    foreach (string key in receiversMessageQueues.Keys)
                    {
                        XWUtils.SendMessage(key, receiversMessageQueues[key]);
                    }
                }
                catch
                {
                    //回滚事务
                    dbHelper.RollbackTransaction();
                    // After the rollback, the original exception is rethrown to the caller.
                    throw;
                }
                // The result echoes the send time, the text and the sender, but not the receivers.
                returnResult["senddate"] = data["senddate"];
                returnResult["message"] = data["message"];
                returnResult["senderid"] = currentUserGuid;
            }
            return returnResult;
        }

        /// <summary>
        /// 获取历史信息方法。
        /// </summary>
        /// <param name="receiverId">消息接收者Id。</param>
        /// <returns>查询结果。</returns>
        [WebMethod]
        public IHashObjectList GetHistoryMessage(string receiverId)
        {
            string currentUserGuid = InternalUtils.GetLoginUserGuid();
            using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateMessage(dbHelper);
                // Only messages that the current user sent to receiverId are returned, so messages
                // from that receiver back to the user are left out, and the query sets no order.
                string sql = "select senderid,receiverid,senddate,message from xw_Message where senderid=@senderid and receiverid=@receiverid";
                dbHelper.AddParameter("@senderid", currentUserGuid);
                dbHelper.AddParameter("@receiverid", receiverId);

                DataTable table = dbHelper.ExecuteSQL(sql);
                IHashObjectList returnResult = new HashObjectList();
                foreach (DataRow row in table.Rows)
                {
                    IHashObject hashObj = new HashObject();
                    foreach (DataColumn dc in table.Columns)
                    {
                        // Each row is copied into a hash keyed by column name, so the four
                        // selected columns become the hash keys.
                        hashObj[dc.ColumnName] = row[dc.ColumnName];
                    }
                    returnResult.Add(hashObj);
                }
                return returnResult;
            }
        }

        /// <summary>
        /// 接收消息方法。
        /// </summary>
        /// <returns>返回结果。</returns>
        [WebMethod]
        public IHashObjectList ReceiveMessage()
        {
            string currentUserGuid = InternalUtils.GetLoginUserGuid();
            // A registered queue means the user's unread rows were already loaded from the
            // database, so this call only drains the in-memory queue.
            Queue usersMessageQueue = (Queue)XWUtils.usersMessageQueue[currentUserGuid];
            IHashObjectList returnResult = new HashObjectList();
            if (usersMessageQueue != null)
            {
                returnResult = GetUserNewMessages(currentUserGuid);
                return returnResult;
            }
            using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateMessage(dbHelper);

                // The new queue starts empty and is registered after the database load, so later
                // calls for this user take the queue branch.
                usersMessageQueue = Queue.Synchronized(new Queue());

                string sql = "select senderid,receiverid,senddate,message from xw_Message where isnew=@isnew and receiverid=@receiverid order by senddate";

                dbHelper.AddParameter("@isnew", 1);
                dbHelper.AddParameter("@receiverid", currentUserGuid);

                DataTable table = dbHelper.ExecuteSQL(sql);
                foreach (DataRow row in table.Rows)
                {
                    IHashObject hashObj = new HashObject();
                    foreach (DataColumn dc in table.Columns)
                    {
                        hashObj[dc.ColumnName] = row[dc.ColumnName];
                    }
                    returnResult.Add(hashObj);

                    // This update clears isnew on all of the receiver's rows, not only the current
                    // one, and it runs once per returned row; when there are no unread rows it
                    // does not run at all.
                    sql = "update xw_Message set isnew = 0 where receiverid=@receiverid";
                    dbHelper.AddParameter("@receiverid", currentUserGuid);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
            // The queue is registered even when no rows were found, so the database is read only
            // on the first call for each user while that entry exists.
            XWUtils.usersMessageQueue[currentUserGuid] = usersMessageQueue;

            return returnResult;
        }

        /// <summary>
        /// 获取用户列表方法。
        /// </summary>
        /// <returns>查询结果。</returns>
        [WebMethod]
        public IHashObjectList GetUserList()
        { 
            // The user list comes straight from the configured host service.
            return XWSettings.HostService.GetUserList(); 
        }

        /// <summary>
        /// Returns an empty list when the user has no queue.
        /// </summary>
        private IHashObjectList GetUserNewMessages(object userGuid)
        {
            Queue usersMessageQueue = (Queue)XWUtils.usersMessageQueue[userGuid];

            IHashObjectList returnResult = new HashObjectList();
            if (usersMessageQueue != null)
            {
                // The lock keeps the drain atomic against other code that locks the same queue
                // object; each item is cast to HashObject, so an item of any other type throws.
                lock (usersMessageQueue)
                {
                    while (usersMessageQueue.Count > 0)
                    {
                        returnResult.Add((HashObject)usersMessageQueue.Dequeue());
                    }
                }
            }

            return returnResult;
        }
    }
}
