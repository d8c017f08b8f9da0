/*
 * Backs the reply form for a forum post: Initialize looks up the post's catalog, the catalog's
 * name and the post's title to prefill the form. UpdateArticle then raises the reply count on the
 * parent thread, inserts the reply into OA_PublicDB and credits the replying user in
 * OA_UserInformation. All three steps share one DbHelper, so every parameter added stays bound for
 * the statements that follow.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// BBS_ReplyArticleService 服务端脚本
    /// </summary>
    [NeedLogin]
    public class BBS_ReplyArticleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["C"] = PageParams["C"];
            Context["id"] = PageParams["id"];
            Context["pid"] = PageParams["pid"];
            // Each lookup opens its own connection. GetCatalogID runs once here and again inside
            // GetColName, so showing the page costs four queries on the same id.
            Context["catalogid"] = GetCatalogID(PageParams["id"].ToString());
            Context["name"] = GetColName(PageParams["id"].ToString());
            Context["title"] = GetTitle(PageParams["id"].ToString());
        }

        private string GetColName(string id)
        {
            string retName = "";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // The post's CatalogID is matched against OA_Catalog.TypeID to find the column
                // name shown on the page.
                string sql = "SELECT [Name] FROM OA_Catalog WHERE [TypeID] = @typeid";
                helper.AddParameter("@typeid", GetCatalogID(id));
                retName = helper.ExecuteFirstRowSQL(sql)["name"].ToString();
            }
            return retName;
        }

        private string GetCatalogID(string id)
        {
            string retID = "";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT [CatalogID] FROM OA_PublicDB WHERE [ID] = @id";
                helper.AddParameter("@id", id);
                retID = helper.ExecuteFirstRowSQL(sql)["CatalogID"].ToString();
            }
            return retID;
        }

        private string GetTitle(string id)
        {
            string retData = "";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT * FROM OA_PublicDB WHERE [ID] = @id";
                helper.AddParameter("@id", id);
                // The reply title is the parent title with "RE:" in front, so a post titled Notice
                // gives RE:Notice.
                retData = "RE:" + helper.ExecuteFirstRowSQL(sql)["title"].ToString();
            }
            return retData;
        }
        /// <summary>
        /// 添加文章
        /// </summary>
        [WebMethod]
        public bool UpdateArticle(IHashObject data, IHashObject saveData)
        {
            /* 母贴被回复 */
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@pid", data["pid"]);
                // Matching ParentID as well as ID raises the counter on the parent post and on
                // every reply already under it, and sets IsEnableCreatorDel to 0 on all of them.
                string SQL = "UPDATE OA_PublicDB SET [ReplyNumber] = [ReplyNumber] + 1,[IsEnableCreatorDel] = 0 WHERE [ID] = @pid OR [ParentID] = @pid";
                helper.ExecuteNonQuerySQL(SQL);

                /* 添加数据 */
                helper.AddParameter("@catalogid", Convert.ToString(data["catalogid"]));
                // @pid from the update is still bound here; the insert takes the same data["pid"]
                // again through @parentid.
                helper.AddParameter("@title", Convert.ToString(saveData["title"]));
                helper.AddParameter("@content", Convert.ToString(saveData["content"]));
                helper.AddParameter("@creatorid", Convert.ToString(UserInfo.UserID));
                helper.AddParameter("@radioimg", Convert.ToString(saveData["radioimg"]));
                helper.AddParameter("@format", saveData["format"]);
                helper.AddParameter("@parentid", data["pid"]);
                // The new reply starts with zero clicks and replies, and with Docking, Hidden and
                // SortOrder all 0. The current user is both creator and modifier, and both dates
                // take the server time.
                SQL = "INSERT INTO OA_PublicDB ([CatalogID],[Title],[Content],[CreateDate],[ModifyDate],[ETypeID_CreatorTypeID],[ETypeID_ModifierTypeID],[ClickNumber],[ReplyNumber],[EmotionImg],[HtmlCode],[ParentID],[Docking],[Hidden],[SortOrder]) VALUES(@catalogid,@title,@content,GETDATE(),GETDATE(),@creatorid,@creatorid,0,0,@radioimg,@format,@parentid,0,0,0)";
                helper.ExecuteNonQuerySQL(SQL);

                /* 等级信息 */
                helper.AddParameter("@userid", Convert.ToString(UserInfo.UserID));
                SQL = "SELECT [ETypeID_UserTypeID] FROM OA_UserInformation WHERE [ETypeID_UserTypeID] = @userid";
                string check = "";
                // A user's first reply creates the OA_UserInformation row with Experience 1, Add 0
                // and Reply 1. Later replies add 1 to both Reply and Experience.
                if (helper.ExecuteSQL(SQL).Rows.Count == 0)
                {
                    check = "INSERT INTO OA_UserInformation ([ETypeID_UserTypeID],[Experience],[Add],[Reply]) VALUES(@checkuserid, " + 1 + ",0,1)";
                }
                else
                {
                    check = "UPDATE OA_UserInformation SET [Reply] = [Reply] + 1, [Experience] = [Experience] + " + 1 + " WHERE [ETypeID_UserTypeID] = @checkuserid";
                }
                // @checkuserid is bound after the SQL text is chosen and before it runs.
                helper.AddParameter("@checkuserid", Convert.ToString(UserInfo.UserID));
                helper.ExecuteNonQuerySQL(check);

                // Always returns true; a failing statement throws instead of returning false.
                return true;
            }
        }
    }
}
