/*
 * Runs the personal message list page. Initialize fills in default filters for message type,
 * counterpart and level, builds a paged data source from them and echoes the filters back to the
 * page. The data source passes each query to a helper, which builds SQL by message type and
 * combines rows from OA_Message and OA_Message_Bak that the login user created. Two web methods
 * delete messages by ID from both tables, but only rows the login user created.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// 消息接收，发送和设置信息消息
    /// </summary>
    [NeedLogin()]
    public class BBS_PersonalMessageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //判断是否有该查询条件 如果没有则显示"ALL",即全部显示
            if (!this.PageParams.ContainsKey("szmessagetype"))
            {
                this.PageParams["szmessagetype"] = "ALL";
            }

            if (!this.PageParams.ContainsKey("szmessagertypeid"))
            {
                this.PageParams["szmessagertypeid"] = "ALL";
            }

            if (!this.PageParams.ContainsKey("szmessagelevel"))
            {
                // Level has no ALL value: each query branch compares it directly to MessageType,
                // so this default selects Normal messages.
                this.PageParams["szmessagelevel"] = "Normal";
            }

            // The defaults must already be set here, because the data source is built from
            // PageParams and its helper reads all three keys without checking for them.
            this.Context["BBS_PersonalMessagelist"] = new BBS_PersonalMessageDataSource(this.PageParams);

            // Copies the effective filters, defaults included, into the page context.
            this.Context["szmessagetype"] = this.PageParams["szmessagetype"];
            this.Context["szmessagertypeid"] = this.PageParams["szmessagertypeid"];
            this.Context["szmessagelevel"] = this.PageParams["szmessagelevel"];
        }

        #region AjaxMethod
        /// <summary>
        /// 删除消息
        /// </summary>
        [WebMethod()]
        public void DachDel(string checkBox)
        {
            List<string> idList = new List<string>();
            // A null checkBox is treated as empty, and entries that are not integers are skipped,
            // so "3, x,5" yields IDs 3 and 5.
            foreach (string sID in (checkBox ?? "").Split(','))
            {
                int nID;
                if (int.TryParse(sID.Trim(), out nID))
                    idList.Add(nID.ToString());
            }
            // With no valid ID, the method returns without opening a connection.
            if (idList.Count == 0)
                return;
            // The IDs are joined back as, for example, "3,5" for the IN list, and each item is a
            // re-formatted integer.
            string sIDList = string.Join(",", idList.ToArray());

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                //发送消息
                string sSql = string.Format("DELETE FROM [OA_Message] WHERE [ID] IN ({0}) AND [ETypeID_CreatorTypeID] = '{1}'",
                    sIDList,
                    UserInfo.UserID);
                // Rows are removed only when the login user created them, so IDs belonging to
                // other creators are left untouched.
                helper.ExecuteNonQuerySQL(sSql);

                //收件箱删除消息
                sSql = string.Format("DELETE FROM [OA_Message_Bak] WHERE [ID] IN ({0}) AND [ETypeID_CreatorTypeID] = '{1}'",
                    sIDList,
                    UserInfo.UserID);
                // The same ID list and creator check are applied to the backup table, so a message
                // is removed from both stores.
                helper.ExecuteNonQuerySQL(sSql);
            }           
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        [WebMethod()]
        public void Del(int id)
        {
            // Deletes one message from both tables, matching on ID and on the login user as
            // creator; an ID with no match simply affects no rows.
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                //发送消息
                string sSql = "DELETE FROM [OA_Message] WHERE [ID] = " + id +
                    " AND [ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'";
                helper.ExecuteNonQuerySQL(sSql);

                //收件箱删除消息
                sSql = "DELETE FROM [OA_Message_Bak] WHERE [ID] = " + id +
                    " AND [ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'";
                helper.ExecuteNonQuerySQL(sSql);
            }
        }
        #endregion
    }

    #region 个人消息数据源
    [Serializable()]
    public class BBS_PersonalMessageDataSource : XWDbPagerDataSource
    {
        public BBS_PersonalMessageDataSource(IHashObject pageParams)
            : base( AppUtils.ConnectionString )
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Wraps the DbHelper supplied by the pager, so the helper's parameters and SQL run on
            // it.
            BBS_PersonalMessageDataSourceHelper helper = new BBS_PersonalMessageDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    /// <summary>
    /// 个人消息数据源辅助类
    /// </summary>
    public class BBS_PersonalMessageDataSourceHelper
    {
        /// <summary>
        /// Parameters added in DoQuery go onto this DbHelper before the SQL is executed on it.
        /// </summary>
        private DbHelper dbHelper;

        public BBS_PersonalMessageDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Builds a UNION ALL of two SELECTs, one over OA_Message and one over OA_Message_Bak. Each
        /// joins employee twice for sender and receiver names, filters to the login user as
        /// creator, Type 'Message' and the requested level, and the combined rows are ordered by
        /// CreateDate, newest first. The cases differ only in the OA_Message_Bak half: ALL matches
        /// sender or receiver, Receive matches only the receiver, and Send matches only the sender.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, Object> queryParams)
        {
            string szSQL = "";
            // A value other than ALL, Receive or Send matches no case and leaves szSQL as the
            // empty string.
            string szMessageType = queryParams["szmessagetype"].ToString();

            switch (szMessageType)
            {
                #region 所有类型
                case "ALL":
                    // Both parameters are added even when @MessagerTypeID ends up unused in the
                    // SQL.
                    dbHelper.AddParameter("@MessageLevel", queryParams["szmessagelevel"].ToString());
                    dbHelper.AddParameter("@MessagerTypeID", queryParams["szmessagertypeid"].ToString());

                    // ISNULL supplies a placeholder name when the sender or receiver has no
                    // matching employee row.
                    szSQL = "SELECT * FROM (SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ETypeID_CreatorTypeID]='" + 
                        UserInfo.UserID + "' AND A.[Type] = 'Message' AND A.[MessageType] = @MessageLevel ";
                    // A specific counterpart is matched as either sender or receiver; with ALL,
                    // the login user's own ID is used instead, keeping messages the user sent or
                    // received.
                    if (queryParams["szmessagertypeid"].ToString() != "ALL")
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = @MessagerTypeID OR A.[ETypeID_ReceiverTypeID] = @MessagerTypeID) ";
                    }
                    else
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = '" + UserInfo.UserID + "' OR A.[ETypeID_ReceiverTypeID] = '" + UserInfo.UserID + "') ";
                    }

                    // UNION ALL keeps duplicates, so a row present in both tables appears twice.
                    szSQL += "UNION ALL ";
                    szSQL += "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message_Bak] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ETypeID_CreatorTypeID]='" + UserInfo.UserID + 
                        "' AND A.[Type] = 'Message' AND A.[MessageType] = @MessageLevel ";
                    if (queryParams["szmessagertypeid"].ToString() != "ALL")
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = @MessagerTypeID OR A.[ETypeID_ReceiverTypeID] = @MessagerTypeID) ";
                    }
                    else
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = '" + UserInfo.UserID + "' OR A.[ETypeID_ReceiverTypeID] = '" + UserInfo.UserID + "') ";
                    }

                    // The derived table lets ORDER BY apply to the combined rows, and CreateDate
                    // descending lists the newest first.
                    szSQL += ") AS ALLTABLE ORDER BY ALLTABLE.[CreateDate] DESC";
                    break;
                #endregion
                #region 接收消息
                case "Receive":
                    dbHelper.AddParameter("@MessageLevel", queryParams["szmessagelevel"].ToString());
                    dbHelper.AddParameter("@MessagerTypeID", queryParams["szmessagertypeid"].ToString());

                    szSQL = "SELECT * FROM (SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ETypeID_CreatorTypeID]='" +
                        UserInfo.UserID + "' AND A.[Type] = 'Message' AND A.[MessageType] = @MessageLevel ";
                    if (queryParams["szmessagertypeid"].ToString() != "ALL")
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = @MessagerTypeID OR A.[ETypeID_ReceiverTypeID] = @MessagerTypeID) ";
                    }
                    else
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = '" + UserInfo.UserID + "' OR A.[ETypeID_ReceiverTypeID] = '" + UserInfo.UserID + "') ";
                    }
                    
                    szSQL += "UNION ALL ";
                    szSQL += "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message_Bak] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ETypeID_CreatorTypeID]='" + UserInfo.UserID +
                        "' AND A.[Type] = 'Message' AND A.[MessageType] = @MessageLevel ";
                    // In the backup half, Receive narrows to messages whose receiver is the chosen
                    // counterpart, or the login user under ALL.
                    if (queryParams["szmessagertypeid"].ToString() != "ALL")
                    {
                        szSQL += "AND ( A.[ETypeID_ReceiverTypeID] = @MessagerTypeID) ";
                    }
                    else
                    {
                        szSQL += "AND (A.[ETypeID_ReceiverTypeID] = '" + UserInfo.UserID + "') ";
                    }

                    szSQL += ") AS ALLTABLE ORDER BY ALLTABLE.[CreateDate] DESC";
                    break;
                #endregion
                #region 发送消息
                case "Send":
                    dbHelper.AddParameter("@MessageLevel", queryParams["szmessagelevel"].ToString());
                    dbHelper.AddParameter("@MessagerTypeID", queryParams["szmessagertypeid"].ToString());

                    szSQL = "SELECT * FROM (SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ETypeID_CreatorTypeID]='" +
                        UserInfo.UserID + "' AND A.[Type] = 'Message' AND A.[MessageType] = @MessageLevel ";
                    if (queryParams["szmessagertypeid"].ToString() != "ALL")
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = @MessagerTypeID OR A.[ETypeID_ReceiverTypeID] = @MessagerTypeID) ";
                    }
                    else
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = '" + UserInfo.UserID + "' OR A.[ETypeID_ReceiverTypeID] = '" + UserInfo.UserID + "') ";
                    }

                    szSQL += "UNION ALL ";
                    szSQL += "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message_Bak] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ETypeID_CreatorTypeID]='" + UserInfo.UserID +
                        "' AND A.[Type] = 'Message' AND A.[MessageType] = @MessageLevel ";
                    // In the backup half, Send narrows to the sender side in the same way.
                    if (queryParams["szmessagertypeid"].ToString() != "ALL")
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = @MessagerTypeID) ";
                    }
                    else
                    {
                        szSQL += "AND (A.[ETypeID_SenderTypeID] = '" + UserInfo.UserID + "') ";
                    }

                    szSQL += ") AS ALLTABLE ORDER BY ALLTABLE.[CreateDate] DESC";
                    break;
                #endregion
            }

            // Runs on the pager's DbHelper with the parameters added above.
            return dbHelper.ExecuteSQL(szSQL);
        }
    }
    #endregion
}
