/*
 * Serves a bulletin-board article detail page. On initialization it resolves the requested record
 * to its top-level post id and checks the user's read rights against the requested id. It then
 * adds one to that post's click count and copies the catalog name, title and creation date into
 * Context. The resolved id is also passed back as urldata. BBS_ArticleDetailDataSourceHelper runs
 * every query on a DbHelper handed in by the caller, which keeps ownership of it and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_ArticleDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A reply resolves to its parent post, and a top-level record (ParentID "0") keeps its
            // own id. Example: id 57 with ParentID 12 gives 12, and id 12 with ParentID 0 also
            // gives 12.
            IHashObject parentData = GetParentID(PageParams);

            // Runs before the click count is updated, so a rejected viewer throws before anything
            // is written. It reads the id from PageParams, not the resolved parent id.
            RightCheck();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BBS_ArticleDetailDataSourceHelper helper = new BBS_ArticleDetailDataSourceHelper(dbHelper);

                /// 点击数加一
                helper.AddClickNum(Convert.ToInt32(parentData["id"]));

                IHashObject data=new HashObject();

                // Fills data from the first row of DoQuery, which is the lowest ID among the post
                // and its replies.
                helper.GetArticleInfo(parentData,data);

                Context["name"] = data["name"];
                Context["title"] = data["title"];
                Context["createdate"] = data["createdate"];            
            }

            // urldata carries the resolved parent id rather than the id the client sent.
            IHashObject context_data = new HashObject();
            context_data["id"] = parentData["id"];
            Context["urldata"] = context_data;
        }

        /// <summary>
        /// 新版OA公共记录数据库，处理“ParentID”为“0”的情况。
        /// </summary>
        /// <param name="data">客户端POST而来的参数，请确保有'时名为“id”的数据。</param>
        /// <returns>返回一个IHashObject类型对象。其中含有' parent_id '时名为“id”的键值对。</returns>
        /// <remarks>
        /// 查找'时名为“id”的查询记录对应的'时名为“ParentID”的值是否为“0”，如果为“0”则直接返回'时名为“id”的查询记录。
        /// 否则返回'时名为“ParentID”的记录。如果查询记录不存在，抛出异常。
        /// </remarks>
        private IHashObject GetParentID(IHashObject odata)
        {
            IHashObject rdata = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT [ParentID]  FROM [OA_PublicDB] WHERE [ID] = @id";
                dbHelper.AddParameter("@id", odata["id"].ToString());
                DataRow row= dbHelper.ExecuteFirstRowSQL(sql);
                try
                {
                    // The test compares the string form of ParentID. The stored value is either
                    // the client's original id object or the ParentID column value, so its type
                    // differs between the two cases.
                    rdata["id"] = (row["ParentID"].ToString() == "0") ? odata["id"] : row["ParentID"];
                }
                catch
                {
                    // Any exception thrown while reading ParentID from the row is replaced by this
                    // one message.
                    throw new Exception("记录不存在，请重新打开页面。");
                }
            }
            return rdata;
        }

        /// <summary>
        /// User "00001" skips all checks. Otherwise a read right on the catalog passes at once.
        /// With a write right, the article's author passes, and anyone else needs the emulate right
        /// plus an article Emulate value of "1". Without a write right, the same emulate right and
        /// Emulate "1" are required.
        /// </summary>
        private void RightCheck()
        {
            ///如果是超级用户直接返回
            if (UserInfo.UserID == "00001")
            {
                return;
            }
            // Not in a using block; the finally clause below disposes it on every path.
            DbHelper Helper = AppUtils.CreateDbHelper();
            BBS_ArticleDetailDataSourceHelper helper = new BBS_ArticleDetailDataSourceHelper(Helper);
            try
            {
                // The catalog comes from the first row of DoQuery. An empty result throws here and
                // ends up as the generic message below.
                string CatalogID = helper.DoQuery(PageParams).Rows[0]["CatalogID"].ToString();

                string rightString = AppUtils.LoginUserInfo.OA_GetRightString(CatalogID, UserInfo.UserID);
                //是否有权查看
                if (!AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_READ, rightString))
                {
                    //有权管理

                    if (AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_WRITE, rightString))
                    {
                        //如果不是管理员自己的
                        if (!UserInfo.UserID.Equals(helper.GetRights("Author", PageParams["id"].ToString())))
                        {
                            //如果有权观摩
                            if (AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_SETEMULATE, rightString))
                            {
                                //而文章设置为不允许观摩
                                if (!(helper.GetRights("View", PageParams["id"].ToString()).Equals("1")))
                                {
                                    throw new Exception("文章禁止观摩!");
                                }
                            }
                            //没权观摩
                            else
                            {
                                throw new Exception("你无权观摩！");
                            }
                        }
                    }
                    //只是一般用户
                    else
                    {
                        //如果可以观摩
                        if (AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_SETEMULATE, rightString))
                        {
                            //而文章设置为不允许观摩
                            if (!(helper.GetRights("View", PageParams["id"].ToString()).Equals("1")))
                            {
                                throw new Exception("文章禁止观摩!");
                            }
                            //通过验证
                        }
                        //不可以观摩
                        else
                        {
                            throw new Exception("你无权观摩！");
                        }
                    }
                }
            }
            catch
            {
                // The bare catch wraps everything in the try. The two specific messages thrown
                // above therefore reach the caller only as this message.
                throw new Exception("你无权查看文章详情！");
            }
            finally
            {
                Helper.Dispose();
            }
        }

    }

    /// <summary>
    /// Holds a DbHelper owned by the caller and never disposes it. Each method adds its parameters
    /// to that shared helper before running its SQL.
    /// </summary>
    public class BBS_ArticleDetailDataSourceHelper
    {
        DbHelper dbHelper;

        public BBS_ArticleDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Returns the post with ID = id and every reply whose ParentID = id, in ascending ID
        /// order. Each row carries the creator name, the catalog name and check flags, attachment
        /// data and the current user's vote row, with ISNULL defaults when a join finds nothing. A
        /// post with several attachments yields one row per attachment.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            string sql = "SELECT A.*,ISNULL(B.[FullName],'职员名空') AS [EmployeeName],ISNULL(C.[IsFlowCheck],0) AS [IsFlowCheck],ISNULL(C.[IsCascadeCheck],0) AS [IsCascadeCheck],ISNULL(C.[Name],'分类名空') AS [CatalogName],ISNULL(D.[FileName],'NULL') AS [AttachmentFileName], ISNULL(D.[FileSize],0) AS [AttachmentFileSize], ISNULL(D.[ContentType],'NULL') AS [AttachmentContentType], ISNULL(D.[ID],0) AS [AttachmentID], ISNULL(E.[ETypeID],'') AS [ETypeIDVote] FROM OA_PublicDB AS A LEFT JOIN Employee AS B ON A.[ETypeID_CreatorTypeID] = B.[typeId] LEFT JOIN OA_Catalog AS C ON A.[CatalogID] = C.[TypeID] LEFT JOIN OA_Attachment AS D ON A.[ID] = D.[FatherID]  LEFT JOIN OA_Vote_EmployeeVoteInfo AS E ON A.[ID] = E.[VoteID] AND E.[ETypeID] = @userid WHERE A.[ID] = @id OR A.[ParentID] = @id ORDER BY A.[ID] ASC";
            dbHelper.AddParameter("@userid", UserInfo.UserID);
            dbHelper.AddParameter("@id", Convert.ToString(queryParams["id"]));
            return dbHelper.ExecuteSQL(sql);
        }

        /// <summary>
        /// Only the first row of the result is read, so the values come from the lowest ID.
        /// </summary>
        public void GetArticleInfo(IDictionary<string, object> queryParams,IHashObject data)
        {
            DataTable dt = DoQuery(queryParams);
            data["name"] = dt.Rows[0]["CatalogName"];
            data["title"] = dt.Rows[0]["Title"];
            data["createdate"]=dt.Rows[0]["CreateDate"];
        }

        public void AddClickNum(int id)
        {
            // id is an int, so the concatenation always puts a plain number into the SQL.
            string sql = "UPDATE OA_PublicDB SET [ClickNumber] = [ClickNumber] + 1 WHERE [ID] = " + id;
            dbHelper.ExecuteNonQuerySQL(sql);
        }

        /// <summary>
        /// "Author" returns the creator's ETypeID_CreatorTypeID, and "View" returns the Emulate
        /// flag as a string. The column name defaults to the author column.
        /// </summary>
        public String GetRights(string type, string id)
        {
            string sql = "";
            string column = "ETypeID_CreatorTypeID";
            switch (type)
            {
                case "Author":
                    sql = "SELECT [ETypeID_CreatorTypeID] FROM OA_PublicDB WHERE [ID] = @id";
                    break;
                case "View":
                    sql = "SELECT [Emulate] FROM OA_PublicDB WHERE [ID] = @id";
                    column = "Emulate";
                    break;
            }
            dbHelper.AddParameter("@id", id);
            return dbHelper.ExecuteSingleRowSQL(sql)[column].ToString();
        }
    }
}
