/*
 * Shows one colleague message and lets it be deleted. Initialize takes the message id from the
 * page parameters and looks it up in both the live and the backup message tables. It joins the
 * employee table twice, once for the sender's name and once for the receiver's. It then puts the
 * send time, both names and the content into Context. DoDel deletes by id from the live table.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.NewOA
{
    #region Services

    #region 同事留言
    [NeedLogin]
    public class BBS_ColMessageDetailService : PageService
    {
        #region Initialize

        /// <summary>
        /// Initial the service
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

           
            Context["id"] = PageParams["id"];
            string sId = PageParams["id"].ToString();
            string sSql;
            DataRow drTableTemp;
            // UNION ALL over OA_Message and OA_Message_Bak finds the message wherever it is
            // stored, but ExecuteFirstRowSQL keeps only one row. ISNULL puts a placeholder name in
            // place of a missing employee.
            sSql = "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ID]= @id";
            sSql += " UNION ALL ";
            sSql += "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message_Bak] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ID]= @id";
                      
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", sId);
                drTableTemp = dbHelper.ExecuteFirstRowSQL(sSql);
            }

            // With no matching row, all four Context values are empty strings, so the page still
            // has every key it reads.
            if (drTableTemp != null)
            {
                Context["sendtime"] = drTableTemp["CreateDate"];
                Context["sender"] = drTableTemp["SenderName"];
                Context["receiver"] = drTableTemp["ReceiverName"];
                Context["content"] = drTableTemp["Content"];
            }

            else
            {
                Context["sendtime"] = "";
                Context["sender"] = "";
                Context["receiver"] = "";
                Context["content"] = "";

            }
            
        }
        #endregion

        #region Web Methods

        /// <summary>
        /// 删除通知
        /// </summary>
        /// <param name="nId">留言ID</param>
        [WebMethod]
        public void DoDel(int nId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only OA_Message is touched; a message kept only in OA_Message_Bak is left in
                // place.
                string sSql = "DELETE FROM [OA_Message] WHERE [ID] = " + nId;
                dbHelper.ExecuteNonQuerySQL(sSql);                
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
