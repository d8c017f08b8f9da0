/*
 * Receives a report grid posted by the client and saves it as a UFO_Temple row. Page_Load reads
 * the query-string fields and the Cell_Content text from the posted XML. For actionType open or
 * query, it updates the template when the current user created it and inserts a new copy
 * otherwise. It writes 1 on success and 0 when an exception is caught. AddTemple picks an unused
 * name through GetTempleName and IsExsitsName and inserts inside a transaction. The querySql and
 * valueSql fields carry the extra column list that only the query branch sets.
 */
using System;
using System.Data;
using System.Xml;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    public partial class WriteDBCell1 : System.Web.UI.Page
    {
        /// <summary>
        /// 页面加载时，判别报表是否存在，若当前登陆用户与创建人一致，则覆盖，否则新建
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This read is outside the try. If s is null, ToString throws here and no 0 is
            // written.
            string flag = Request.QueryString["s"].ToString();

            string typeID;
            string createEtypeID;
            string templename;
            try
            {
                // An empty s writes nothing at all.
                if (!string.IsNullOrEmpty(flag))
                {
                    // Every field below is required. A missing one makes ToString throw, and the
                    // catch writes 0.
                    typeID = Request.QueryString["templeID"].ToString();
                    createEtypeID = Request.QueryString["createEtypeID"].ToString();
                    string classID = Request.QueryString["classID"].ToString();
                    string actionType = Request.QueryString["actionType"].ToString();
                    templename = Request.QueryString["templeName"].ToString();
                    string templecategoryID = Request.QueryString["templecategoryID"].ToString();
                    string stypeid = Request.QueryString["stypeid"].ToString();
                    string fyear = Request.QueryString["fyear"].ToString();
                    string fperiod = Request.QueryString["fperiod"].ToString();
                    string showNotPost = Request.QueryString["shownotpost"].ToString();

                    XmlDocument xml = new XmlDocument();
                    // A null XmlResolver stops the loader from fetching external DTDs or entities
                    // referenced by the posted XML.
                    xml.XmlResolver = null;
                    xml.Load(Request.InputStream);
                    // Only the text of the root's Cell_Content child is kept. If that element is
                    // missing, SelectSingleNode returns null, InnerText throws, and the catch
                    // writes 0.
                    string buff = xml.DocumentElement.SelectSingleNode("Cell_Content").InnerText;

                    HashObject data = new HashObject();
                    data["templeID"] = typeID;
                    data["createEtypeID"] = createEtypeID;
                    data["actionType"] = actionType;
                    data["buff"] = buff;
                    data["templename"] = templename;
                    data["stypeid"] = stypeid;
                    data["fyear"] = fyear;
                    data["fperiod"] = fperiod;

                    //从模板库打开
                    if (actionType == "open" & createEtypeID.Trim() != UserInfo.UserID.Trim())
                    {
                        // Opening another user's template saves a copy under classID 2. For source
                        // class 1, the category is looked up by template name with SysType 0,
                        // giving an empty string if none is found. For source class 2, the passed
                        // category is kept. Any other classID sets no category.
                        if (classID.Trim() == "1")
                        {
                            string createCategoryId = GetCategoryTypeId(templename, 0);
                            data["templecategoryid"] = createCategoryId;
                        }
                        if (classID.Trim() == "2")
                        {
                            data["templecategoryid"] = templecategoryID.Trim();
                        }

                        data["classID"] = 2;
                        data["shownotpost"] = showNotPost;
                        // 1 is written only when the insert succeeded. AddTemple returns false
                        // after its own errors, so in that case nothing is written, not even 0.
                        if (AddTemple(data))
                            Response.Write("1");
                    }
                    //只有打开当前登陆人自己的报表(即编辑),才会涉及编辑的功能
                    if (actionType == "open" & createEtypeID.Trim() == UserInfo.UserID.Trim())
                    {
                        // 1 is written only when the UPDATE touched a row. An unknown templeID
                        // writes nothing.
                        if (EditTemple(data))
                            Response.Write("1");
                    }

                    //点击查询后(生成凭证损益报表)，会主动保存一张报表到查询条件模板库中
                    //同时也会修改查询条件模板库中以前保存的损益报表的查询条件
                    if (actionType == "query" & createEtypeID.Trim() != UserInfo.UserID.Trim())
                    {
                        // These assignments make AddTemple's INSERT also fill stypeid, fyear,
                        // fperiod and shownotpost. In the open branch the fields stay empty, so
                        // that INSERT leaves those four columns out, even though AddTemple binds
                        // their parameters.
                        querySql = "";
                        valueSql = "";
                        querySql = ",stypeid,fyear,fperiod,shownotpost";
                        valueSql = ",@stypeid,@fyear,@fperiod,@shownotpost";
                        data["templecategoryid"] = templecategoryID.Trim();
                        data["shownotpost"] = showNotPost;
                        // Query copies are saved as class 3 under the category passed in.
                        data["classID"] = 3;
                        if (AddTemple(data))
                            Response.Write("1");
                    }
                    if (actionType == "query" & createEtypeID.Trim() == UserInfo.UserID.Trim())
                    {
                        // The caller's own query template is overwritten through EditTemple. That
                        // changes the content and TStypeid but not fyear, fperiod or shownotpost.
                        if (EditTemple(data))
                            Response.Write("1");
                    }


                }
            }
            catch
            {
                // Any exception from parsing, lookups or saving ends with 0 in the response.
                Response.Write("0");
            }
        }
        #region 私有方法
        /// <summary>
        /// 添加报表格式
        /// </summary>
        /// <param name="data">报表数据</param>
        /// <returns></returns>
        bool AddTemple(HashObject data)
        {
            // Only the INSERT runs in this transaction. GetTempleName and its helpers open their
            // own DbHelper, so the name check happens outside it.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    // The name suffix depends on classID, which Page_Load always sets before
                    // calling.
                    string templename = GetTempleName(data["templename"].ToString(), data.GetValue<int>("classID"));
                    // querySql and valueSql are appended at the same position, so the extra
                    // columns and values stay aligned.
                    string sqlAdd = "INSERT INTO UFO_Temple (TempleName,TempleCategoryID,ModeID,CreateEtypeID,CreateTime,TempleContent,IsVisible,CreateEtypeName,isshare,TStypeid,ClassId" + querySql + ") VALUES (@templename,@templecategoryid,@modeid,@createetypeid,@createtime,@templecontent,@isvisible,@createetypename,@isshare,@stypeid,@classid" + valueSql + ")";
                    dbHelper.AddParameter("@templename", templename);
                    dbHelper.AddParameter("@templecategoryid", data["templecategoryid"]);
                    // Every inserted copy gets ModeID 00001, is visible, is not shared, and is
                    // credited to the current user.
                    dbHelper.AddParameter("@modeid", "00001");
                    dbHelper.AddParameter("@createetypeid", UserInfo.UserID);
                    dbHelper.AddParameter("@createtime", DateTime.Now);
                    dbHelper.AddParameter("@createetypename", UserInfo.UserName);
                    dbHelper.AddParameter("@templecontent", data["buff"]);
                    dbHelper.AddParameter("@isVisible", 1);
                    dbHelper.AddParameter("@classid", data["classID"]);
                    dbHelper.AddParameter("@stypeid", data["stypeid"]);
                    dbHelper.AddParameter("@fyear", data["fyear"]);
                    dbHelper.AddParameter("@fperiod", data["fperiod"]);
                    dbHelper.AddParameter("@shownotpost", data["shownotpost"]);
                    dbHelper.AddParameter("@isshare", 0);
                    dbHelper.ExecuteNonQuerySQL(sqlAdd);
                    dbHelper.CommitTransaction();
                    return true;

                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                    // Any failure rolls the insert back and returns false, which leaves
                    // Page_Load's response empty.
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }

        }

        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="data">报表数据</param>
        /// <returns></returns>
        bool EditTemple(HashObject data)
        {

            // The row is matched by ID alone. The check that the current user created it is done
            // by the caller.
            string sqlEdit = "UPDATE UFO_Temple SET TempleContent=@templecontent,UpdateEtypeID=@updateetypeid,UpdateEtypeName=@updateetypename,UpdateTime=@updatetime,TStypeid=@tstypeid WHERE ID=@templeid ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@templecontent", data["buff"]);
                dbHelper.AddParameter("@updateetypeid", UserInfo.UserID);
                dbHelper.AddParameter("@updateetypename", UserInfo.UserName);
                dbHelper.AddParameter("@updatetime", DateTime.Now);
                dbHelper.AddParameter("@templeid", data["templeID"]);
                dbHelper.AddParameter("@tstypeid", data["stypeid"]);
                return dbHelper.ExecuteNonQuerySQL(sqlEdit) > 0;
            }
        }

        /// <summary>
        /// 获取报表类别编码
        /// </summary>
        /// <param name="name">报表类别名称</param>
        /// <param name="systype">类别</param>
        /// <returns></returns>
        string GetCategoryTypeId(string name, int systype)
        {
            // Without ORDER BY, top 1 picks an arbitrary row when several categories share a name
            // and SysType.
            string sqlGetTeId = "SELECT top 1 TypeId FROM UFO_ReportCategory WHERE [Name]=@name AND SysType=@systype";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", name);
                dbHelper.AddParameter("@systype", systype);
                DataRow teTable = dbHelper.ExecuteFirstRowSQL(sqlGetTeId);
                // Column 0 is TypeId. If no row matches, an empty string is returned.
                if (teTable != null)
                    return teTable[0].ToString();
            }
            return string.Empty;
        }


        /// <summary>
        /// 增加报表是获取报表名称
        /// </summary>
        /// <param name="name">报表名称</param>
        /// <param name="classid">报表分类</param>
        /// <returns></returns>
        string GetTempleName(string name,int classid)
        {
            int count = 0;
            // The count includes every name that starts with name in this class. For example,
            // Profit with matches Profit_1 and Profit_2 gives 2, so Profit_3 is tried next. With 0
            // matches, Profit_1 is returned without any further check.
            string sql = "SELECT COUNT(ID) FROM UFO_Temple WHERE TempleName like @name + '%' AND classid=@classid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", name);
                dbHelper.AddParameter("@classid", classid);
                count = dbHelper.ExecuteIntSQL(sql);
            }
            // If the count is non-zero, the candidate still has to pass the exact-name check,
            // because the prefix count can include unrelated names.
            if (count != 0)
                return IsExsitsName(name + "_" + (count + 1), count);
            else
                return name + "_1";
        }

        /// <summary>
        /// 增加报表是获取报表名称
        /// </summary>
        /// <param name="name">报表名称</param>
        /// <param name="i">当前序号</param>
        /// <returns></returns>
        string IsExsitsName(string name, int i)
        {
            // The exact-name check is always made against classid 2, even when the caller is
            // adding a class 3 copy.
            string sqlGetname = "select count(ID) from UFO_Temple WHERE TempleName=@name and classid=2";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", name);
                int counts = dbHelper.ExecuteIntSQL(sqlGetname);
                // A taken name gets another suffix appended to the whole string, so the suffixes
                // stack. For example, Profit_3 taken with i 2 tries Profit_3_3, then Profit_3_3_4.
                if (counts == 0)
                    return name;
                else
                {
                    return IsExsitsName(name + "_" + (i + 1), i + 1);
                }
            }


        }
        /// <summary>
        /// These fields are filled only by the query branch of Page_Load before AddTemple runs, and
        /// each page instance starts with them empty.
        /// </summary>
        private string querySql = string.Empty;
        private string valueSql = string.Empty;
        #endregion
    }
}
