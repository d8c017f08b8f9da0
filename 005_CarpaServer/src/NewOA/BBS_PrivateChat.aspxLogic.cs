/*
 * Prepares a private chat with the author of a forum article. Initialize loads the article named
 * by the request "id" and puts the author name, a prefilled opening message and the creator id
 * into Context. chatprivate later sends the user's text to one recipient as a chat message.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Collections;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public partial class BBS_PrivateChat : Galbenia.Web.Script.Page
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject data = GetArticleInfo(HttpContext.Request["id"]);
            Context["author"] = data["fullname"];
            Context["message"] = InitMessage(data);
            Context["typeid"] = data["creatorid"];

        }

        private string InitMessage(IHashObject data)
        {
            // The prefilled text quotes the catalog name and the article title; a missing catalog
            // turns into an empty name, because DBNull.ToString() gives "".
            var Message = "针对你在【" + data["name"] + "】发表的文章《" + data["title"] + "》，我有如下想法和你交流：";
            return Message;

        }

        private IHashObject GetArticleInfo(string id)
        {
            var data = new HashObject();
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Left joins keep the article row even when its catalog or creator employee is
                // missing, and ISNULL supplies a placeholder author name in that case.
                var sql = "SELECT A.[Title],A.[ETypeID_CreatorTypeID],B.[Name], ISNULL(C.[FullName],'职员名空') AS [FullName] FROM OA_PublicDB A LEFT JOIN OA_Catalog B ON A.[CatalogID] = B.[TypeID] LEFT JOIN employee C ON A.[ETypeID_CreatorTypeID] = C.[TypeID] WHERE A.[ID] = @id";
                try
                {
                    dbHelper.AddParameter("@id", id);
                    var dt = dbHelper.ExecuteFirstRowSQL(sql);
                    data["title"] = dt["Title"].ToString();
                    data["name"] = dt["Name"].ToString();
                    data["fullname"] = dt["fullname"].ToString();
                    data["creatorid"] = dt["ETypeID_CreatorTypeID"];
                }
                catch
                {
                    // Any exception from the query or the field reads is replaced by one generic
                    // retry message, so the cause never reaches the caller.
                    throw new System.Exception("信息获取失败，请稍候重试。");
                }
                return data;

            }       
        }
        

        [WebMethod]
        public bool chatprivate(IHashObject data, string content)
        {
            // SendMultMessage takes a list of recipients, so the single recipient hash from the
            // client is wrapped in a one-item list; a send failure is reported as false.
            IList list = new ArrayList();
            list.Add(data);
            try
            {
                OAUtils.SendMultMessage(list, "", content, "", "", "", CarpaServer.IMServer.MessageTypeNoSocket.ChatMessage, UserInfo.UserID, UserInfo.UserName);
                return true;
            }
            catch
            {
                return false;
            }
        }
 }
}
