using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// 消息查看的数据源辅助类：OA_Message 中的消息（同个人消息 BBS_PersonalMessageDataSourceHelper 所读的），
    /// 按 szFilteID（职员编号）为发送人（Send）、接收人（Receive）或其一（All），szmessagertypeid 不为 All 时
    /// 对方为该职员，szContent 不为空时内容含之；szFilteID 为空时不限职员，新的在前
    /// </summary>
    public class BBS_ColMessageDataSourceHelper
    {
        private DbHelper dbHelper;

        public BBS_ColMessageDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string type = queryParams.GetValue<string>("szmessagetype", "All");
            dbHelper.AddParameter("@FilteID", queryParams.GetValue<string>("szFilteID", ""));
            dbHelper.AddParameter("@MessagerTypeID", queryParams.GetValue<string>("szmessagertypeid", "All"));
            dbHelper.AddParameter("@Content", queryParams.GetValue<string>("szContent", ""));
            string user = type == "Send" ? "B.[UserCode] = @FilteID" : type == "Receive" ? "C.[UserCode] = @FilteID" : "(B.[UserCode] = @FilteID OR C.[UserCode] = @FilteID)";
            // OA_Message's and employee's columns as BBS_PersonalMessageDataSourceHelper reads them
            return dbHelper.ExecuteSQL("SELECT A.*, ISNULL(B.[FullName],'职员名空') AS [SenderName], ISNULL(C.[FullName],'职员名空') AS [ReceiverName] "
                + "FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID] = B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID] = C.[TypeID] "
                + "WHERE A.[Type] = 'Message' AND (@FilteID = '' OR " + user + ") "
                + "AND (@MessagerTypeID IN ('All', 'ALL') OR A.[ETypeID_SenderTypeID] = @MessagerTypeID OR A.[ETypeID_ReceiverTypeID] = @MessagerTypeID) "
                + "AND (@Content = '' OR A.[Content] LIKE '%' + @Content + '%') ORDER BY A.[CreateDate] DESC");
        }
    }
}
