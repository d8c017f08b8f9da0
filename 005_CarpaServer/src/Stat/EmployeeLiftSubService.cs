/*
 * Backs an employee LiftSub statistics page. Initialize formats the start and end dates and looks
 * up the employee's full name for etypeid. It places both in Context together with a
 * LiftSubDataSource built on the page parameters. The data source hands querying to LiftSubHelper,
 * which runs Web_EmployeeLiftSub with the single subStr value. DoAfterJoin then puts all-products
 * and all-handlers labels on rows keyed "00000", and no summary columns are registered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    /// <summary>
    /// 库存商品查询
    /// </summary>
    [NeedLogin]
    public class EmployeeLiftSubService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject hs = new HashObject();
             Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            // A missing etypeid makes ToString throw here, so the page needs this parameter.
            string etypeid = PageParams["etypeid"].ToString();
            string fullName = string.Empty;
            
            fullName = AppUtils.GetBaseFullName("employee",etypeid);
            // The data source keeps this same PageParams object as its query parameters.
            Context["LiftSubDataSource"] = new LiftSubDataSource(PageParams);
            hs["eFullName"] = fullName;
            hs["etypeid"] = etypeid;
            Context["obj"] = hs;
        }
    }

    /// <summary>
    /// 库存商品查询提供数据源
    /// </summary>
    [Serializable]
    public class LiftSubDataSource : XWDbPagerDataSource
    {
        public LiftSubDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// 提交完成之后设置空数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="table"></param>
        protected override void DoAfterJoin(DbHelper dbHelper, System.Data.DataTable table)
        {
            if (table != null)
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    // The product and handler checks are independent, so a row whose two IDs are
                    // both "00000" gets both labels.
                    if (row["ptypeid"].ToString().ToLower() == "00000")
                    {
                        row["ptypeid_usercode"] = "0";
                        row["ptypeid_fullname"] = "全部商品";
                    }
                    if (row["etypeid"].ToString().ToLower() == "00000")
                    {
                        row["etypeid_fullname"] = "全部经手人";
                    }
                }
            }
        }

        /// <summary>
        /// 执行数据库查询
        /// </summary>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            LiftSubHelper helper = new LiftSubHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// 添加统计列
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }

    /// <summary>
    /// 库存商品查询辅助类
    /// </summary>
    public class LiftSubHelper
    {
        /// <summary>
        /// Supplied by the owning data source. The helper neither opens nor disposes it.
        /// </summary>
        private DbHelper dbHelper;

        public LiftSubHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();
            // Only subStr reaches the procedure; the other query parameters are not passed. The
            // empty table created above is replaced by the result.
            dt = dbHelper.ExecuteProcedure("Web_EmployeeLiftSub", queryParams["subStr"]);
            return dt;
        }
    }
}
