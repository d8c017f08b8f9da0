/*
 * Page service for managing report templates (UFO_Temple) and their categories
 * (UFO_ReportCategory). Initialize puts the systype 0 category tree and a paged template source
 * into the page Context, and the web methods check, delete, share and copy templates. A copy
 * writes two rows, a classid 2 template and a systype 1 category of the same name under
 * 0000100002. DeleteTemple and IsNameUsed rely on that pairing. TemplePagerSource supplies the
 * grid rows and limits them to the user's own or shared templates unless the user id is 00001.
 */
using System;
using System.Text;
using System.Data;
using Galbenia.Web.Script;

using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.XiWa.Script;

using CarpaServer.Tray;
using CarpaServer.Vch;


namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOTempleManagerService : PageService
    {
        public override void Initialize()
        {
           base.Initialize();

            // base.Initialize runs first, and then the tree data and the pager source are stored
            // under the keys the page reads.
            Context["TreeDataSource"] = GetReportCategoryDataSource();

            IHashObject pageParams = new HashObject();
            // With typeid 0000100001 the pager takes its prefix branch, because only the exact
            // value 00001 selects the ModeID query, so the first page lists templates whose
            // category id starts with 0000100001.
            pageParams["typeid"] = "0000100001";
            Context["templeDataSource"] = new TemplePagerSource(pageParams);
        }
        /// <summary>
        /// 报表类别角色
        /// </summary>
        [WebMethod]
        public DataTable GetReportCategoryDataSource()
        {
            // Only systype 0 categories form the tree, so the systype 1 rows written by CopyTemple
            // are left out.
            string sql = "SELECT * FROM UFO_ReportCategory where SysType=0 order by ID ASC";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                return helper.ExecuteSQL(sql);
            }
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        [WebMethod]
        public bool IsExsite(int id)
        {
            // Only classid 2 templates count, so the id of a template of another class reports
            // false.
            string sql = "SELECT COUNT(ID) FROM UFO_Temple WHERE ID=@id AND classid=2";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@id", id);
                int count = helper.ExecuteIntSQL(sql);
                return count > 0;
            }
        }

        /// <summary>
        /// 删除报表类别
        /// </summary>
        [WebMethod]
        public string DeleteCategory(string typeid)
        {
            //成功 Y  有子类别不能删除 NC 模版列表有数据 N
            string sql = "IF EXISTS(SELECT 1 FROM dbo.UFO_ReportCategory WHERE ParentTypeId=@typeid) BEGIN SELECT 'NC' RETURN END "
                + "IF EXISTS(SELECT 1 FROM UFO_Temple WHERE TempleCategoryID=@typeid) BEGIN SELECT 'N'  END ELSE BEGIN DELETE UFO_ReportCategory WHERE TypeId=@typeid SELECT 'Y' END";
            // The child-category test comes first and its RETURN stops the batch, so a category
            // that has both children and templates answers 'NC'; the delete runs only when neither
            // test hits.
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@typeid", typeid);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                return row[0].ToString();
            }
        }

        /// <summary>
        /// 删除模版
        /// </summary>
        [WebMethod]
        public bool DeleteTemple(int id, string templename,string categorid )
        {
            // Refuses the delete and removes nothing when any classid 3 template sits in the
            // systype 1 category that carries this template's name.
            string rsql = "SELECT COUNT(id) FROM UFO_Temple WHERE TempleCategoryID=(SELECT TOP 1 TypeId FROM dbo.UFO_ReportCategory WHERE [Name]=@templename AND SysType=1) AND ClassId=3";
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@templename", templename);
                int rcount = dbhelper.ExecuteIntSQL(rsql);
                if (rcount > 0)
                {
                    return false;
                }
            }

            string sql = "delete from ufo_temple where id=@id";
            // Also removes the systype 1 category of the same name, the partner row CopyTemple
            // writes for each copy.
            sql += " delete ufo_reportCategory where name=@templename and systype=1 ";
            // The three fixed ids 000010000200001 to 000010000200003 are never removed here. For
            // any other category the count is taken before the delete runs, so a count of 1 means
            // this template is the last classid 2 one and its systype 0 category is dropped with
            // it.
            if (categorid.Trim() != "000010000200002" && categorid.Trim() != "000010000200001" && categorid.Trim() != "000010000200003")
            {
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    helper.AddParameter("@categorid", categorid);
                    int tcount = helper.ExecuteIntSQL("select Count(ID) from UFO_Temple where TempleCategoryID=@categorid and classid=2");
                    if (tcount == 1)
                        sql += " delete ufo_reportCategory where typeid=@categorid and systype=0 ";
                }
            }

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@id", id);
                helper.AddParameter("@templename", templename);
                helper.AddParameter("@categorid",categorid);
                // All deletes run as one batch; the method returns true when the batch reports any
                // affected rows.
                return helper.ExecuteNonQuerySQL(sql) > 0;
            }
        }


        /// <summary>
        /// 真正改变模版表中是否共享数据的方法
        /// </summary>
        [WebMethod]
        public IHashObject doUpdate_ShareOrNot_Templet(IHashObject par)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                // The procedure gets a long timeout and runs inside a transaction that is
                // committed only after it returns.
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();

                try
                {
                    dbHelper.ExecuteNonQueryProcedure("Gp_Update_ShareOrNot_Templet", par);
                    dbHelper.CommitTransaction();

                    return VchUtils.CreateOkResult();
                }
                catch (Exception E)
                {
                    // The rollback happens before the exception is inspected, so nothing from a
                    // failed call is kept.
                    dbHelper.RollbackTransaction();

                    // A PassVch_CheckException is answered with its own Result and logged only
                    // when it wraps an inner exception; every other exception is rethrown to the
                    // caller.
                    if (E is PassVch_CheckException)
                    {
                        if (E.InnerException != null)//记录其他的详细的错误信息
                        {
                            WebUtils.LogError("VoucherBatchPass Error", E);
                        }
                        return ((PassVch_CheckException)E).Result;
                    }
                    else
                    {
                        throw;
                    }
                }

            }
        }

        /// <summary>
        /// 设置共享
        /// </summary>
        [WebMethod]
        public bool ShareTemple(int id,string templecategoryid,int isShare)
        {
            // The template row is always updated; the category's isshares flag is added to the
            // same batch only in the cases below.
            string sql = "update UFO_Temple set isshare=@isshare where id=@id and classid=2";

            if (isShare==0)
            {
                // Counts classid 2 templates in the category whose creator differs from the
                // category's etypeid, and the subquery returns that etypeid only when it equals
                // the current user. If it does not, the subquery is NULL, the <> test never holds,
                // the count is 0 and the category is unshared as well.
                string rsql = "SELECT COUNT(ID) FROM UFO_Temple WHERE templecategoryid=@templecategoryid AND classid=2 AND createetypeid<>(SELECT TOP 1 etypeid FROM UFO_ReportCategory WHERE SysType=0 AND TypeId=@templecategoryid and etypeid=@etypeid)";
                using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                {
                    dbhelper.AddParameter("@templecategoryid", templecategoryid);
                    dbhelper.AddParameter("@etypeid", UserInfo.UserID);
                    int rcount = dbhelper.ExecuteIntSQL(rsql);
                    if (rcount <= 0)
                        sql += " UPDATE UFO_ReportCategory SET isshares=@isshare WHERE  systype=0 and Typeid=@templecategoryid ";
                }
            }
            else
                sql += " UPDATE UFO_ReportCategory SET isshares=@isshare WHERE  systype=0 and Typeid=@templecategoryid ";

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@id",id);
                helper.AddParameter("@isshare", isShare);
                helper.AddParameter("@templecategoryid",templecategoryid);
                return helper.ExecuteNonQuerySQL(sql) > 0;
            }
        }

        /// <summary>
        /// 复制模版
        /// </summary>
        [WebMethod]
        public bool CopyTemple(int id,string templeName,string templecategoryid,int classid)
        {
            StringBuilder insertSQL = new StringBuilder();

            // Copies the mode and content of template @id into a new unshared classid 2 template
            // owned by the current user, then adds a systype 1 category of the same name under
            // 0000100002.
            insertSQL.Append(" INSERT INTO UFO_Temple (TempleName,TempleCategoryID,ModeID,CreateEtypeID,createetypename,CreateTime,TempleContent,IsVisible,classid,isshare) SELECT TOP 1 @templename,@templecategoryid,ModeID,@createetypeid,@createetypename,GETDATE(),TempleContent,IsVisible,2,0 FROM UFO_Temple WHERE ID=@id ");
            insertSQL.Append(" INSERT INTO UFO_ReportCategory (TypeId,[Name],ParentTypeId,systype,isshares,etypeid) VALUES (@typeid,@categoryName,'0000100002',1,1,@etypeid) ");
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // One generated name is used for both the template and its category, so IsNameUsed
                // can later find it in either table.
                string newTempleName = GetName(templeName);
                helper.AddParameter("@templename",newTempleName);
                helper.AddParameter("@id",id);
                // GetCopyCategoryTypeid runs on its own connection before this batch, so the id is
                // the next free one at that moment.
                helper.AddParameter("@typeid",ServerUFOUtils.GetCopyCategoryTypeid(1));
                helper.AddParameter("@categoryName", newTempleName);
                helper.AddParameter("@createetypeid", UserInfo.UserID);
                helper.AddParameter("@createetypename",UserInfo.UserName);
                helper.AddParameter("@etypeid",UserInfo.UserID);
                // classid 1 finds the systype 0 category by the template's name; classid 2 maps
                // the given category id to the systype 0 category of the same name.
                if (classid == 1)
                    helper.AddParameter("@templecategoryid", ServerUFOUtils.GetCategoryTypeId(templeName, "0"));
                else if(classid==2)
                    helper.AddParameter("@templecategoryid", ServerUFOUtils.GetCategoryTypeId(templecategoryid,0));

                return helper.ExecuteNonQuerySQL(insertSQL.ToString()) > 0;
            }
        }

        /// <summary>
        /// 获取报表名称
        /// </summary>
        private string GetName(string name)
        {
            // LIKE matches every classid 2 template whose name begins with the given name, and
            // that count sets the first copy number tried.
            string sql = "SELECT count(id) FROM ufo_temple WHERE templename like @name + '%' AND classid=2 ";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@name", name);
                int templeCount = helper.ExecuteIntSQL(sql);
                // Example: for Report, with Report and Report_副本1 present, the count is 2, so
                // Report_副本3 is tried first, and the number rises until IsNameUsed finds the name
                // free.
                int no = templeCount > 0 ? templeCount + 1 : 1;
                while (IsNameUsed(name + "_副本" + no))
                    no++;
                return name + "_副本" + no;
            }
        }

        /// <summary>
        /// 名称是否已被使用
        /// </summary>
        private bool IsNameUsed(string name)
        {
            // Both tables are checked because each copy stores its name as a template and as a
            // systype 1 category.
            string sql = "SELECT (SELECT count(id) FROM ufo_temple WHERE templename=@name AND classid=2) + (SELECT count(id) FROM UFO_ReportCategory WHERE [Name]=@name AND systype=1) ";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@name", name);
                return helper.ExecuteIntSQL(sql) > 0;
            }
        }
    }

    /// <summary>
    /// Pager source for the template grid; the constructor binds it to the user's connection string
    /// and keeps the query parameters for DoQuery.
    /// </summary>
    [Serializable]
    class TemplePagerSource : XWDbPagerDataSource
    {
        public TemplePagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = string.Empty;
            string condition = string.Empty;
            // Every user except 00001 sees only the templates they created or that are shared.
            if (UserInfo.UserID != "00001")
                condition = " and (a.CreateEtypeID=@CreateEtypeID or a.isshare=1) ";
            // The exact typeid 00001 lists all ModeID 1 templates with a LEFT JOIN to categories.
            // Any other value is used as a category id prefix, with an INNER JOIN and the SType
            // join for the unit name. Both queries keep only classid 1 and 2 templates in systype
            // 0 categories.
            if (queryParams.GetValue<string>("typeid", string.Empty) == "00001")
                sql = "SELECT a.ID,TempleName,r.NAME AS modelName,a.TempleCategoryID,CreateEtypeID,CreateTime,UpdateEtypeID,UpdateTime,CASE WHEN IsVisible=1 THEN '是' ELSE '否' END AS IsVisible "
                     + ",classid,b.[Name] AS CategoryName,b.SysType,a.Stypeid,a.CreateEtypeName,a.UpdateEtypeName,a.remarks,CASE WHEN IsShare=1 THEN '是' ELSE '否' END as Share,a.isshare FROM UFO_Temple  a "
                     + "LEFT JOIN UFO_ReportCategory b ON a.TempleCategoryID=b.TypeId LEFT join UFO_ReportCategory r ON a.modeID=r.ID where ModeID=1 and (a.classid=1 or a.classid=2) AND b.systype=0 "
                     + condition
                     + " ";
            else
                sql = "SELECT a.ID,TempleName,s.fullname as stypename,a.TStypeid as stypeid,b.[Name] as CategoryName ,a.TempleCategoryID,CreateEtypeID,CreateTime,UpdateEtypeID,UpdateTime,r.NAME AS modelName,CASE WHEN IsVisible=1 THEN '是' ELSE '否' END AS IsVisible,classid,b.SysType,a.Stypeid,a.CreateEtypeName,a.UpdateEtypeName,a.remarks,CASE WHEN IsShare=1 THEN '是' ELSE '否' END as Share,a.isshare FROM UFO_Temple a "
                     + "INNER JOIN UFO_ReportCategory b ON a.TempleCategoryID=b.TypeId LEFT join UFO_ReportCategory r ON a.modeID=r.ID left join SType s on a.TStypeid=s.typeid "
                     + " where  a.TempleCategoryID like @parid + '%' and (a.classid=1 or a.classid=2) AND b.systype=0 "
                     + condition + " ";

            // Both parameters are added whichever query was built; only the prefix query uses
            // @parid.
            dbHelper.AddParameter("@parid", this.queryParams["typeid"]);
            dbHelper.AddParameter("@CreateEtypeID", UserInfo.UserID);
            return dbHelper.ExecuteSQL(sql);
        }
    }
}
