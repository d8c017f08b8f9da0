/*
 * Web methods that return the messages exchanged between two employee ids. Each message is joined
 * to the employee table for the sender's full name, and results are ordered oldest first.
 * GetCurDayRecord keeps only messages created on the database server's current day, while
 * GetAllRecord has no date limit. Ids are bound as SQL parameters after NUL characters are turned
 * into spaces and trailing whitespace is trimmed.
 */
namespace CarpaServer.Test
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System;
    using System.Data;

    [NeedLogin]
    public class IM_RecordService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [NeedSyncProxy, WebMethod]
        public IHashObjectList GetCurDayRecord(string senderid, string receiveid, string date)
        {
            IHashObjectList list;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("SELECT M.Content,M.Typeid,M.BillCode,M.BillType,M.SenderID,M.ReceiverID,M.MessageType,M.CreateDate,E.FullName,M.Title FROM IM_Message_NoSocket M ");
                builder.Append("INNER JOIN employee E ON M.SenderID=E.TypeID ");
                // The two OR pairs match messages sent in either direction between the two ids.
                // DATEDIFF(DAY, GETDATE(), CreateDate)=0 keeps rows on the server's current
                // calendar day.
                builder.Append("WHERE 1=1 AND (SenderID=@senderid OR SenderID=@receiveid) AND (ReceiverID=@receiveid OR ReceiverID=@senderid) AND DATEDIFF(DAY,GETDATE(),CreateDate)=0 ");
                // TrimEnd with an empty array trims trailing whitespace; for example, "E01\0\0"
                // becomes "E01  " and then "E01".
                helper.AddParameter("@senderid", senderid.Replace('\0', ' ').TrimEnd(new char[0]));
                helper.AddParameter("@receiveid", receiveid.Replace('\0', ' ').TrimEnd(new char[0]));
                // When the two ids differ, self-addressed messages are excluded; when they are
                // equal, those messages are the result. This comparison uses the ids without the
                // NUL replacement.
                if (senderid.TrimEnd(new char[0]) != receiveid.TrimEnd(new char[0]))
                {
                    builder.Append(" AND SenderID<>ReceiverID ");
                }
                builder.Append("ORDER BY CreateDate ASC");
                list = helper.Select(builder.ToString());
            }
            return list;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetAllRecord(string senderid, string receiverid)
        {
            IHashObjectList list;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("SELECT M.Content,M.Typeid,M.BillCode,M.BillType,M.SenderID,M.ReceiverID,M.MessageType,M.CreateDate,E.FullName,M.Title FROM IM_Message_NoSocket M ");
                builder.Append("INNER JOIN employee E ON M.SenderID=E.TypeID ");
                // Same two-way match as GetCurDayRecord, but with no day limit; the preceding
                // fragment's trailing space separates this clause.
                builder.Append("WHERE 1=1 AND (SenderID=@senderid OR SenderID=@receiverid) AND (ReceiverID=@receiverid OR ReceiverID=@senderid) ");
                helper.AddParameter("@senderid", senderid.Replace('\0', ' ').TrimEnd(new char[0]));
                helper.AddParameter("@receiverid", receiverid.Replace('\0', ' ').TrimEnd(new char[0]));
                if (senderid.TrimEnd(new char[0]) != receiverid.TrimEnd(new char[0]))
                {
                    builder.Append("AND SenderID<>ReceiverID ");
                }
                builder.Append("ORDER BY CreateDate ASC");
                list = helper.Select(builder.ToString());
            }
            return list;
        }

        [NeedSyncProxy, WebMethod]
        public IHashObjectList GetSomeDaysRecord(string senderid, string receiverid, string begindate, string enddate)
        {
            IHashObjectList list;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                list = helper.Select("");
            }
            return list;
        }
    }
}
