/*
 * Backs the message compose page and its send call. For reply, Initialize loads the original
 * message for the login user and prefills quoted content and the reply target; for forward and
 * send it sets empty fields and a title; the prefilled hash object goes into context as "obj".
 * MessageAdd expands each selected receiver ID into leaf employee IDs through SelectChildId, calls
 * Web_OA_MsgSend with the combined list, then passes the list to MsgUitls.IncUserNewMessageCount.
 * Any exception makes it return false.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// 发送消息
    /// </summary>
    [NeedLogin()]
    public class BBS_PersonalMsgSendService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["msgtype"] = this.PageParams["msgtype"];

            IHashObject obj = new HashObject();
                      
            string msgsql = "";
            DataRow dr;

            // A value other than reply, forward or send sets no title and leaves obj empty.
            switch (PageParams["msgtype"].ToString())//判断是何种消息类型
            { 
                case "reply":     //回复                    
                    #region 回复消息
                    // UNION drops duplicate rows, so the identical second SELECT adds none. The
                    // aliases are swapped: SenderName holds the receiver's employee name, and
                    // ReceiverName holds the sender's.
                    msgsql = "SELECT A.*,ISNULL(C.[FullName],'职员名空') AS [SenderName],ISNULL(B.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ID]= @MessageID AND A.[ETypeID_CreatorTypeID] = @CreatorTypeID";
                    msgsql += " UNION SELECT A.*,ISNULL(C.[FullName],'职员名空') AS [SenderName],ISNULL(B.[FullName],'职员名空') AS [ReceiverName] FROM [OA_Message] AS A LEFT JOIN [employee] AS B ON A.[ETypeID_SenderTypeID]=B.[TypeID] LEFT JOIN [employee] AS C ON A.[ETypeID_ReceiverTypeID]=C.[TypeID] WHERE A.[ID]= @MessageID AND A.[ETypeID_CreatorTypeID] = @CreatorTypeID";

                    using (DbHelper helper = AppUtils.CreateDbHelper())
                    {
                        // A null id converts to 0, a non-numeric id throws, and the creator check
                        // limits the lookup to messages the login user created.
                        helper.AddParameter("@MessageID", Convert.ToInt32(PageParams["id"]));
                        helper.AddParameter("@CreatorTypeID", UserInfo.UserID);
                        dr = helper.ExecuteFirstRowSQL(msgsql);
                    }

                    // If no row matches, the method returns before obj is placed in context, so
                    // the page gets neither "obj" nor a title.
                    if (dr == null)
                        return;
                    // Because of the swapped aliases, "From" shows the original sender's name and
                    // "To" the original receiver's; the quote header follows five blank lines.
                    string dr_content = "\n\n\n\n\n-- Original Message --\n From : " + dr["receivername"].ToString() + "\n To   : " + dr["sendername"].ToString() + "\n Sent : " + dr["createdate"].ToString() + " Content :\n" + dr["content"].ToString();

                    obj["content"] = dr_content; //回复内容
                    obj["mailcontent"] = dr_content; //回复内容
                    // The reply target is the original sender, whose name sits in receivername
                    // because of the swapped aliases.
                    obj["etypeid"] = dr["etypeid_sendertypeid"]; //回复人
                    obj["efullname"] = dr["receivername"];
                    obj["msgcontent"] = dr_content;

                    this.Context["title"] = "回复消息";

                    #endregion
                    break;
                case "forward":     //转发                   
                    #region 转发消息
                    this.Context["receiver"] = "";
                    this.Context["content"] = "";
                    this.Context["title"] = "转发消息";
                   
                    #endregion
                    break;
                case "send":        //发送
                    #region 发送消息
                    // When the page names a recipient by szname, the recipient's ID is read from
                    // sztypeid to prefill the target.
                    if (this.PageParams.ContainsKey("szname"))
                    {
                        obj["etypeid"] = this.PageParams["sztypeid"];
                        obj["efullname"] = this.PageParams["szname"];
                    }
                    else
                    {
                        this.Context["receiver"] = "";
                    }

                    this.Context["content"] = "";
                    this.Context["title"] = "发送消息";                 
                    #endregion
                    break;
            }
            
            this.Context["obj"] = obj;

        }

        #region AjaxMethod
        /// <summary>
        /// 保存消息
        /// </summary>
        [WebMethod()]
        public bool MessageAdd(string ReceiverTypeID, string content, string chvMessageType)
        {            
            string ShowTypeID = "";
           
            //判断是否有角色选择
            string[] ReceiverTypeIDString = ReceiverTypeID.Split(',');
            // Each ID other than 00001 is replaced by its leaf descendants, while 00001 is added
            // as is; for example, "A,00001", where A has leaves L1 and L2, gives "L1,L2,00001".
            foreach (string _ReceiverTypeID in ReceiverTypeIDString)
            {
                if (_ReceiverTypeID != "00001")
                {
                    if (ShowTypeID == "")
                        ShowTypeID += SelectChildId(_ReceiverTypeID);
                    else
                        ShowTypeID += "," + SelectChildId(_ReceiverTypeID);
                }
                else
                {
                    // A separator is added only when the list is non-empty and does not already
                    // end with a comma.
                    if (ShowTypeID.Trim() != "")
                    {
                        if (!ShowTypeID.Trim().EndsWith(","))
                            ShowTypeID += ",";
                    }

                    ShowTypeID += _ReceiverTypeID;
                }
            }

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Any exception from the procedure or the count update is caught and reported as
                // false.
                try
                {
                    // Catalog ID and type are constant values; the title and invite URL are empty,
                    // and the attachment ID is 0.
                    helper.AddParameter("@chvCatalogID", "001003002");
                    helper.AddParameter("@chvType", "Message");
                    helper.AddParameter("@chvSenderTypeID", UserInfo.UserID);
                    helper.AddParameter("@chvReceiverTypeIDList", ShowTypeID);
                    helper.AddParameter("@chvTitle", "");
                    helper.AddParameter("@chvContent", content);
                    helper.AddParameter("@intAttachmentID", 0);
                    helper.AddParameter("@chvMessageType", chvMessageType);
                    helper.AddParameter("@chvInviteURL", "");
                    helper.ExecuteNonQueryProcedure("Web_OA_MsgSend");

                    //设置接收人的未读消息数
                    string[] sendtypeid = ShowTypeID.Split(',');
                    // Runs after the send call returns, using the same expanded ID list.
                    MsgUitls.IncUserNewMessageCount(sendtypeid);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }           
        }
        
        /// <summary>
        /// 查询子节点
        /// </summary>
        private string SelectChildId(string parentId)
        {
            string re = "";

            // Selects employees whose Parid starts with parentId and whose sonnum is 0, so the
            // prefix match reaches leaves at any depth below it.
            string sql = "SELECT [typeId] FROM employee WHERE LEFT([Parid],LEN(@ParentId)) = @ParentId AND [sonnum] = 0";
            DataTable dt = new DataTable();
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ParentId", parentId);
                dt = helper.ExecuteSQL(sql);
            }

            if (dt != null)
            {
                // The counter puts a comma after every ID except the last.
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    re += dr["typeId"].ToString();
                    if (i < dt.Rows.Count)
                    {
                        re += ",";
                    }
                    i++;
                }
            }            
            // With no matching leaves, the given ID itself is returned, so an ID with no leaf
            // descendants is kept as is.
            if (re == "")
            {
                re = parentId;
            }

            return re;
        }

        #endregion
    }
}
