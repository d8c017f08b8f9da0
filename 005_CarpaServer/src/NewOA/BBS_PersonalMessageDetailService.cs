/*
 * Shows one personal message and lets the user move it between the normal and important
 * categories. Initialize looks the message up by id in both the live and backup message tables,
 * joins employees for the sender and receiver names, and fills the page context from the first
 * row. SaveTo writes the new message type to both tables with the same id filter. Every query is
 * limited to rows whose creator is the logged-in user.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_PersonalMessageDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["id"] = this.PageParams["id"];
            // Convert.ToInt32 turns id into a number, so a non-numeric id throws before any query
            // runs. UNION ALL lets a message found in either table be shown. A missing employee
            // shows the placeholder name in place of null.
            string strSql = "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A "+
                            "LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] "+
                            "LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] "+
                            "WHERE A.[ID]= "+Convert.ToInt32(this.PageParams["id"])+"AND A.[ETypeID_CreatorTypeID]='" + UserInfo.UserID + "'"+
                            "UNION ALL "+
                            "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [SenderName],ISNULL(C.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message_Bak] AS A "+
                            "LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] "+
                            "LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] "+
                            "WHERE A.[ID]= " + Convert.ToInt32(this.PageParams["id"]) + "AND A.[ETypeID_CreatorTypeID]='" + UserInfo.UserID + "'";
            System.Data.DataRow dr;
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                 // ExecuteFirstRowSQL gives one row or null. With no match, every field is set to
                 // an empty string so the page always finds the keys.
                 dr = dbHelper.ExecuteFirstRowSQL(strSql);

                if (dr != null)
                {
                    this.Context["sendtime"] = dr["createdate"];
                    this.Context["sender"] = dr["sendername"];
                    this.Context["receiver"] = dr["receivername"];
                    this.Context["content"] = dr["content"];
                    // transstate holds the label of the opposite action: a normal message offers
                    // saving as important, and an important one offers saving as normal. Case is
                    // ignored.
                    switch (dr["messagetype"].ToString().ToLower())
                    {
                        case "normal":
                            this.Context["transstate"] = "存为重要消息";
                            break;
                        case "important":
                            this.Context["transstate"] = "存为普通消息";
                            break;
                        // System messages set no transstate.
                        case "system":
                            break;
                    }
                }
                else
                {
                    this.Context["sendtime"] = "";
                    this.Context["sender"] = "";
                    this.Context["receiver"] = "";
                    this.Context["content"] = "";
                    this.Context["transstate"] = "";
                }              
            }
        }

        [WebMethod]
        public bool GetAttachment(IHashObject data)
        {
            // This method returns true on every call.
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strSql = "SELECT * FROM OA_Attachment WHERE [Type] = '" + data["type"].ToString() + "' AND [ID] = " + data["id"];
            }
            return true;
        }


        [WebMethod]
        public bool SaveTo()
        {
            // Single quotes in saveto are doubled so the value stays one SQL string literal, and
            // id is converted to an integer.
            string strSql = "UPDATE OA_Message SET [MessageType] = '" + this.PageParams["saveto"].ToString().Replace("'", "''") + "' WHERE [ID] = " + Convert.ToInt32(this.PageParams["id"]) + " AND [ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'";
            string strSql2 = "UPDATE OA_Message_Bak  SET [MessageType] = '" + this.PageParams["saveto"].ToString().Replace("'", "''") + "' WHERE [ID] = " + Convert.ToInt32(this.PageParams["id"]) + " AND [ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'";
            // Both tables are updated because the message may sit in either one.
            try
            {
                using(DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.ExecuteSQL(strSql);
                    dbHelper.ExecuteSQL(strSql2);
                    return true;
                }
            }
            catch(Exception ex)
            {

                // Any exception from either update is turned into false for the caller.
                return false;
            }
            
        }
    }

}
