/*
 * Edits a named group of stock records (ktypeid values) kept per user in stockgroup. Initialize
 * exposes a paged list of stock rows, plus the group id and name passed to the page. Save rejects
 * a name already used by another of this user's groups. Then, in one transaction, it either
 * allocates a new group id or deletes the group's existing rows, and inserts one row for each
 * selected item. The paged source lists rows through FnGetStockGroup for the chosen ktypeid and
 * the current user.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Stock;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Service
{
    public class StockGroupEditService : PageService
    {
        /// <summary>
        /// 初始化执行的第一个方法, 可以重写
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["dataSource"] = new StockGroupEditPagerSource(PageParams);

            //组名称
            int _groupid = PageParams.GetValue<Int16>("groupid", 0);
            // groupid is read as Int16 and defaults to 0, which Save treats as a new group.
            string _groupName = PageParams.GetValue<string>("groupName", "");
            Context["groupid"] = _groupid;
            Context["groupName"] = _groupName;
        }

        [WebMethod]
        public int Save(IHashObject[] listdata, int groupid, string groupName)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //组名称重复校验
                DataTable dt = dbHelper.ExecuteSQL(string.Format("SELECT 1 FROM stockgroup WHERE groupname = '{0}' AND groupid <> {1} AND etypeid = '{2}'",
                                                      (groupName ?? "").Replace("'", "''"), groupid, AppUtils.UserInfo.UserID));
                AppUtils.CheckError(dt.Rows.Count > 0,
                                                   "组名称重复，请更换组名称");

                // Every step from id allocation to the last insert runs in this transaction and is
                // committed at the end.
                dbHelper.BeginTransaction();
                if (groupid == 0)//增加一个新的stockid 
                {
                    // A new id is one more than the highest Groupid across all users' rows: a
                    // maximum of 7 gives 8, and an empty table gives 1.
                    DataRow dr = dbHelper.ExecuteFirstRowSQL("Select ISNULL(Max(Groupid),0)+1 as Groupid from stockgroup");
                    if (dr != null)
                    {
                        // Converted to Int16, so an id above 32767 makes the conversion throw.
                        groupid = Convert.ToInt16(dr["groupid"]);
                    }
                    else
                    {
                        dbHelper.RollbackTransaction();
                        AppUtils.CheckError(true, "取组最新ID错误");
                    }
                }
                else //修改对应的stockid
                {
                    // Editing replaces the whole group: this user's rows for it are deleted and
                    // the selected rows are inserted again below, so any item left out of listdata
                    // drops out of the group.
                    dbHelper.ExecuteNonQuerySQL(string.Format("delete from stockgroup WHERE Groupid ={0} and etypeid = '{1}'", groupid, AppUtils.UserInfo.UserID));
                }

                // Each selected row is inserted with type 1 and the shared group name; an empty
                // listdata leaves the group with no rows.
                for (int i = 0; i < listdata.Length; i++)
                {
                    IHashObject row = listdata[i];
                    dbHelper.ExecuteNonQuerySQL(string.Format("Insert into stockgroup(Groupid,ktypeid,GroupName,type,etypeid)Values({0},'{1}','{2}',1,'{3}')", groupid, (row.GetValue<string>("typeid", "") ?? "").Replace("'", "''"), (groupName ?? "").Replace("'", "''"), AppUtils.UserInfo.UserID));
                }
                dbHelper.CommitTransaction();
            }
            return 0;
        }
    }

    #region 库存商品设置数据源分页
    /// <summary>
    /// XWDbDataPager基类
    /// </summary>
    /// <xwmodelmap targetschema="dbo.fnGetStockGroup" kind="function //" modelname="库存商品查询数据源分页">
    /// </xwmodelmap>
    [Serializable()]
    public class StockGroupEditPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams">页头所有输入参数信息</param>
        public StockGroupEditPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // The procedure gets the selected ktypeid, or empty text when it is absent, followed
            // by the current user id.
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FnGetStockGroup", new object[] { queryParams.GetValue<string>("ktypeid", ""), AppUtils.UserInfo.UserID });
            return dt;
        }
    }
    #endregion
}
