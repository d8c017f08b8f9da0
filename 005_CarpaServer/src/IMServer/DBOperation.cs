/*
 * Static helpers for the chat server's database work: loading operators, saving chat, offline,
 * schedule and bill messages, and fetching a user's unread messages. Each call opens a fresh
 * DbHelper from the connection string it is given and disposes it on return, so no connection or
 * state is shared between calls. The saves fill a parameter hash and call one stored procedure;
 * IsRead is 0 only in the offline chat and offline bill saves. Except for schedules, the creation
 * time is stamped from the server's local clock as yyyy-MM-dd HH:mm:ss text.
 */
using System;
using System.Text;
using Galbenia.Web.Script;
using AlsaLix;

namespace CarpaServer.IMServer
{
    public static class DBOperation
    {
        public static IHashObjectList GetAllOperators(string connectionString)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                /// 存储过程参数
                dbHelper.AddParameter("connString", connectionString);
                // The connection string is also handed to IM_QueryAllOperators as its connString
                // parameter.
                return dbHelper.ProcedureSelect("IM_QueryAllOperators");
            }
        }

        /// <summary>
        /// 保存消息
        /// </summary>
        public static void SaveInstantChatMessage(string connectionString, string content, string senderid, string receiverid, string senderip, string receiverip)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                IHashObject parms = new HashObject();
                parms["Content"] = content;
                parms["SenderID"] = senderid;
                parms["ReceiverID"] = receiverid;
                parms["SenderIP"] = senderip;
                parms["ReceiverIP"] = receiverip;
                // CreateDate is formatted text, not a DateTime, taken from the server's local
                // clock at the moment of saving.
                parms["CreateDate"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                parms["IsRead"] = 1;
                // MessageType is passed here as the enum value itself, while the schedule and bill
                // saves pass its name through ToString.
                parms["MessageType"] = AlsaLix.MessageType.ChatMessage;
                dbHelper.ExecuteNonQueryProcedure("IM_SaveInstantChatMessage", parms);
            }
        }

        /// <summary>
        /// 保存离线消息
        /// </summary>
        public static void SaveOffChatMessage(string connectionString, OfflineChatMessage msg)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                IHashObject parms = new HashObject();
                parms["Content"] = msg.Content;
                parms["CreateDate"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                parms["SenderID"] = msg.SenderID;
                parms["ReceiverID"] = msg.ReceiverID;
                // Unlike the instant save, the type comes from msg and IsRead is 0.
                parms["MessageType"] = msg.MessageType;
                parms["IsRead"] = 0;
                dbHelper.ExecuteNonQueryProcedure("IM_SaveOffMessage", parms);
            }
        }

        /// <summary>
        /// 保存日程消息
        /// </summary>
        public static void SaveScheduleMessage(string connectionString, Schedule msg)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                IHashObject parms = new HashObject();
                parms["Title"] = msg.Title;
                parms["Content"] = msg.Content;
                // CreateDate comes from the schedule itself rather than the current time, and the
                // schedule's ID is stored as BillNumberID.
                parms["CreateDate"] = msg.CreateDate;
                parms["SenderID"] = msg.SenderID;
                parms["ReceiverID"] = msg.ReceiverID;
                parms["MessageType"] = AlsaLix.MessageType.ScheduleMessage.ToString();
                parms["IsRead"] = 1;
                parms["BillNumberID"] = msg.ID;
                dbHelper.ExecuteNonQueryProcedure("IM_SaveScheduleMessage", parms);
            }
        }

        /// <summary>
        /// Uses the same IM_SaveOffBillMessage procedure as SaveBillMessage below; the two differ
        /// only in MessageType (OffBillMessage here, BillMessage there) and IsRead (0 here, 1
        /// there).
        /// </summary>
        public static void SaveOffBillMessage(string connectionString, BillMessage msg)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                IHashObject parms = new HashObject();
                parms["Content"] = msg.Message;
                parms["BillNumberID"] = msg.BillNumberID;
                parms["CreateDate"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                parms["SenderID"] = msg.SenderID;
                parms["ReceiverID"] = msg.ReciverID;
                parms["MessageType"] = AlsaLix.MessageType.OffBillMessage.ToString();
                parms["BillType"] = msg.BillType;
                parms["IsRead"] = 0;
                dbHelper.ExecuteNonQueryProcedure("IM_SaveOffBillMessage", parms);
            }
        }

        public static void SaveBillMessage(string connectionString, BillMessage msg)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                IHashObject parms = new HashObject();
                parms["Content"] = msg.Message;
                parms["BillNumberID"] = msg.BillNumberID;
                parms["CreateDate"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                parms["SenderID"] = msg.SenderID;
                parms["ReceiverID"] = msg.ReciverID;
                parms["MessageType"] = AlsaLix.MessageType.BillMessage.ToString();
                parms["BillType"] = msg.BillType;
                parms["IsRead"] = 1;
                dbHelper.ExecuteNonQueryProcedure("IM_SaveOffBillMessage", parms);
            }
        }


        /// <summary>
        /// 取得离线消息
        /// </summary>
        public static IHashObjectList GetOfflineChatMessage(string connectionString, string operatorid)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                #region 脚本
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT Content,CreateDate,SenderID,E.FullName,BillNumberID,BillType,MessageType,Title FROM IM_Message I ");
                sb.Append("INNER JOIN employee E ON I.SenderID=E.typeId ");
                // Before the receiver ID is spliced into the quoted literal, NUL characters become
                // spaces, surrounding whitespace is trimmed and each single quote is doubled, so "
                // o'k " becomes o''k.
                sb.Append(string.Format("WHERE ReceiverID='{0}' AND IsRead=0 ",operatorid.Replace('\0',' ').Trim().Replace("'", "''")));
                // 读后标记为已读
                StringBuilder sbupd = new StringBuilder();
                sbupd.Append("UPDATE IM_Message SET IsRead=1 ");
                sbupd.Append(string.Format("WHERE ReceiverID='{0}' AND IsRead=0",operatorid.Replace('\0',' ').Trim().Replace("'", "''")));
                #endregion
                // The select must run before the update, because once the rows are set to IsRead=1
                // the IsRead=0 filter would find nothing. Only messages whose SenderID matches an
                // employee typeId are returned.
                IHashObjectList ret = dbHelper.Select(sb.ToString());
                dbHelper.ExecuteNonQuerySQL(sbupd.ToString());
                return ret;
            }
        }
    }


}
