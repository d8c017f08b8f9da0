using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// The users' counts of new (unread) messages, kept in the server's memory: a sent message adds
    /// one for each receiver, a page that has counted a user's unread messages sets it, and the
    /// message pages ask for the signed-in user's count (MsgUitls.ajax).
    /// </summary>
    [NeedLogin]
    public class MsgUitls : WebService
    {
        private static readonly Dictionary<string, int> userNewMessageCounts = new Dictionary<string, int>();

        /// <summary>
        /// Adds one new message for each of the receivers (user ids; blank ones are skipped).
        /// </summary>
        public static void IncUserNewMessageCount(string[] userIds)
        {
            lock (userNewMessageCounts)
            {
                foreach (string userId in userIds)
                {
                    if (string.IsNullOrEmpty(userId) || userId.Trim() == "")
                        continue;
                    int count;
                    userNewMessageCounts.TryGetValue(userId.Trim(), out count);
                    userNewMessageCounts[userId.Trim()] = count + 1;
                }
            }
        }

        /// <summary>
        /// Sets a user's count of new messages.
        /// </summary>
        public static void SetUserNewMessageCount(string userId, int count)
        {
            lock (userNewMessageCounts)
            {
                userNewMessageCounts[userId] = count;
            }
        }

        /// <summary>
        /// A user's new OA messages: the rows that Web_OA_CheckNewMsg gives for the user, the procedure with
        /// which the main page reads the type of the first new message (MainHelper.GetFirstMessageType).
        /// </summary>
        public static int GetOAMsgCount(string userId, DbHelper dbHelper)
        {
            dbHelper.AddParameter("@chvUserTypeID", userId);
            dbHelper.AddParameter("@intMAXIDLESECOND", 3 * 60);
            System.Data.DataTable table = dbHelper.ExecuteProcedure("Web_OA_CheckNewMsg");
            return table == null ? 0 : table.Rows.Count;
        }

        /// <summary>
        /// A user's CRM messages: the Crm_Message rows sent to the user (ReceiverTypeID), which the schedules
        /// send (spCRM_MsgSendBatch) and the schedule page lists by receiver.
        /// </summary>
        public static int GetCrmMsgCount(string userId, DbHelper dbHelper)
        {
            dbHelper.AddParameter("@userid", userId);
            return dbHelper.ExecuteIntSQL("SELECT COUNT(1) FROM Crm_Message WHERE ReceiverTypeID = @userid");
        }

        /// <summary>
        /// The signed-in user's count of new messages.
        /// </summary>
        [WebMethod]
        public int GetUserNewMessageCountService()
        {
            int count;
            lock (userNewMessageCounts)
            {
                userNewMessageCounts.TryGetValue(UserInfo.UserID, out count);
            }
            return count;
        }
    }
}
