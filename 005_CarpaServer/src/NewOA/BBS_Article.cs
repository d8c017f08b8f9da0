namespace CarpaServer.NewOA
{
    using Galbenia.Web;
    using Galbenia.Web.Script;
    using Galbenia.Web.Ajax;
    using System;
    using System.Data;

    /// <summary>
    /// Wraps a DbHelper that the caller creates and disposes. Each method adds its named parameters
    /// to that helper just before it runs its SQL.
    /// </summary>
    public class BBS_ArticleHelper
    {
        private DbHelper dbHelper;
        
        public BBS_ArticleHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public IHashObject DoQuery(string id)
        {
            dbHelper.AddParameter("@id", id);
            dbHelper.AddParameter("@userid", UserInfo.UserID);
            string SQL = "SELECT A.*,"
                    + "ISNULL(B.[FullName],'职员名空') AS [EmployeeName],"
                    + "ISNULL(C.[IsFlowCheck],0) AS [IsFlowCheck],"
                    + "ISNULL(C.[IsCascadeCheck],0) AS [IsCascadeCheck],"
                    + "ISNULL(C.[Name],'分类名空') AS [CatalogName],"
                    + "ISNULL(D.[FileName],'NULL') AS [AttachmentFileName], "
                    + "ISNULL(D.[FileSize],0) AS [AttachmentFileSize], "
                    + "ISNULL(D.[ContentType],'NULL') AS [AttachmentContentType], "
                    + "ISNULL(D.[ID],0) AS [AttachmentID], "
                    + "ISNULL(E.[ETypeID],'') AS [ETypeIDVote] FROM OA_PublicDB AS A "
                    + "LEFT JOIN Employee AS B ON A.[ETypeID_CreatorTypeID] = B.[typeId] "
                    + "LEFT JOIN OA_Catalog AS C ON A.[CatalogID] = C.[TypeID] "
                    + "LEFT JOIN OA_Attachment AS D ON A.[ID] = D.[FatherID] "
                    + " LEFT JOIN OA_Vote_EmployeeVoteInfo AS E ON A.[ID] = E.[VoteID] AND E.[ETypeID] = @userid "
                    + "WHERE A.[ID] = @id OR A.[ParentID] = @id "
                    + "ORDER BY A.[ID] ASC";
            IHashObject obj = this.dbHelper.SelectFirstRow(SQL);
            // No row means that neither the article nor any child row exists, so the method throws
            // instead of returning null.
            if(obj == null)
            {
                throw new Exception("文章已被删除，请重新打开页面。");
            }
            return obj;
        }

        /// <summary>
        /// Runs the same query as DoQuery but returns every row. GetListInfo depends on this to
        /// tell the first row apart from the child rows. When an article has several matching
        /// attachment rows, the join repeats that article's row.
        /// </summary>
        public DataTable GetMainArticleInfo(string id)
        {
            DataTable dt = null;
            dbHelper.AddParameter("@id", id);
            dbHelper.AddParameter("@userid", UserInfo.UserID);
            string SQL = "SELECT A.*,"
                    + "ISNULL(B.[FullName],'职员名空') AS [EmployeeName],"
                    + "ISNULL(C.[IsFlowCheck],0) AS [IsFlowCheck],"
                    + "ISNULL(C.[IsCascadeCheck],0) AS [IsCascadeCheck],"
                    + "ISNULL(C.[Name],'分类名空') AS [CatalogName],"
                    + "ISNULL(D.[FileName],'NULL') AS [AttachmentFileName], "
                    + "ISNULL(D.[FileSize],0) AS [AttachmentFileSize], "
                    + "ISNULL(D.[ContentType],'NULL') AS [AttachmentContentType], "
                    + "ISNULL(D.[ID],0) AS [AttachmentID], "
                    + "ISNULL(E.[ETypeID],'') AS [ETypeIDVote] FROM OA_PublicDB AS A "
                    + "LEFT JOIN Employee AS B ON A.[ETypeID_CreatorTypeID] = B.[typeId] "
                    + "LEFT JOIN OA_Catalog AS C ON A.[CatalogID] = C.[TypeID] "
                    + "LEFT JOIN OA_Attachment AS D ON A.[ID] = D.[FatherID] "
                    + " LEFT JOIN OA_Vote_EmployeeVoteInfo AS E ON A.[ID] = E.[VoteID] AND E.[ETypeID] = @userid "
                    + "WHERE A.[ID] = @id OR A.[ParentID] = @id "
                    + "ORDER BY A.[ID] ASC";
            dt = this.dbHelper.ExecuteSQL(SQL);
            return dt;
        }

        /// <summary>
        /// Copies the first attachment whose FatherID is id into data. When there is none, it sets
        /// only attachid to 0 and attachinfo to empty, and the other keys stay unset.
        /// </summary>
        public void GetAttachInfo(string id, IHashObject data)
        {
            dbHelper.AddParameter("@fatherid", id);
            string SQL = "SELECT * FROM OA_Attachment WHERE [FatherID] = @fatherid";          
            DataRow dr = this.dbHelper.ExecuteFirstRowSQL(SQL);
            if(dr == null)
            {
                data["attachid"] = 0;
                data["attachinfo"] = "";
            }
            else
            {
                data["attachname"] = dr["FileName"];
                data["attachsize"] = dr["FileSize"];
                data["attachid"] = dr["ID"];
                string atname=data["attachname"].ToString();
                string at=""; 
                // For a name longer than 40 characters, the result is the first 40 characters,
                // then "... .", then the text after the last dot. For example, a 50-character name
                // ending in ".pdf" becomes its first 40 characters plus "... .pdf".
                if(atname.Length>40)
                {
                    string[] att=atname.Split('.');
                    at=atname.Substring(0,40)+"..."+" ."+att[att.Length-1];                    
                }
                else
                {
                    at=atname;                 
                }

                // The size is shown in bytes, for example "a.txt(1024字节)".
                data["attachinfo"] = at + "(" + data["attachsize"] + "字节)";
                data["contenttype"] = dr["ContentType"];
                data["binarydata"] = dr["BinaryData"];
            }
        }

        /// <summary>
        /// The first row sets F to "P" and fills the vote flag and vote options. Each later row
        /// sets F to "S", so F ends as "S" whenever there is more than one row. An empty result
        /// makes dt.Rows[0] throw.
        /// </summary>
        public void GetListInfo(string id, IHashObject data, ref int totalvote)
        {
            DataTable dt = GetMainArticleInfo(id);
            data["name"] = dt.Rows[0]["CatalogName"];
            int tempCount = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (tempCount == 0)
                {
                    data["F"] = "P";
                    data["isvote"] = dr["IsVote"];                    
                    tempCount += 1;
                    //投票选项
                    IHashObject voteObj=new HashObject();
                    int total = 0;
                    // The ten vote options are read by column position. The option text is at
                    // index 28+i and its count at 38+i. Options with empty text are skipped along
                    // with their counts. For example, filled options 0 and 1 with counts 3 and 5
                    // give keys "0" and "1" and a totalvote of 8.
                    for (int i = 0; i < 10; i++)
                    {
                        if (!dr[28 + i].ToString().Equals(""))
                        {
                            voteObj[i.ToString()] =dr[28 + i];
                            total += Convert.ToInt32(dr[38 + i]);
                        }
                    }
                    totalvote = total;
                    data["votelistitem"] = voteObj;
                }
                else
                {
                    data["F"] = "S";
                }
            }
        }
    }

    /// <summary>
    /// Requires a login, then writes the attachment bytes for the "id" request value straight into
    /// the response.
    /// </summary>
    [NeedLogin]
    public class FileDownload: FileContent
    {
        public override void Initialize()
        {
            base.Initialize();
            string searchType = Request.QueryString["type"];
            Response.ContentType = "Application/Save";
            IHashObject data = new HashObject();
            string aid = HttpContext.Request["id"].ToString();
            // The helper is disposed right after the lookup. data keeps everything needed below,
            // including the binary content.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                new CarpaServer.NewOA.BBS_ArticleHelper(dbHelper).GetAttachInfo(aid, data);
            }

            // With type=open the stored content type replaces "Application/Save". Otherwise that
            // default stays, and a Content-Disposition attachment header with the UTF-8
            // URL-encoded file name is added.
            if (searchType == "open")
            {
                Response.ContentType = data["contenttype"].ToString();
            }
            else
            {
                Response.AddHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(data["attachname"].ToString(), System.Text.Encoding.UTF8));
            }

            // Writes the whole byte array in one call, then End finishes the response.
            byte[] datas = (byte[])data["binarydata"];
            Response.OutputStream.Write(datas, 0, datas.Length);
            this.End();
        }

    }
}
