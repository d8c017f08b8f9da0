/*
 * Serves a page that lists rows from FZGetFinanceData for a branch and date range, with Total and
 * Total2 summed. Initialize seeds obj with defaults for the page: the current user's branch,
 * AppUtils.CheckMonthProcDate and today. The pager data source, however, is built from the page
 * parameters. DoOutQuery is a static entry point that runs the same procedure on its own DbHelper
 * and keeps only rows where total or total2 is non-zero.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class ExportPZDataService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //设置上下文变量
            
            IHashObject obj = new HashObject();
            Context["title"] = "导出凭证数据";
            Context["ExportPZDataDataSource"] = new ExportPZDataDataSource(PageParams);
            Context["enablePrint"] = UserLimit.PZJK_DY;

            // These defaults go only into obj. The data source above was already built from
            // PageParams.
            obj["StartDate"] = AppUtils.CheckMonthProcDate();
            obj["Enddate"] = AppUtils.GetCruDate();
            obj["ctypeid"] = AppUtils.UserInfo.BranchID;
            obj["cfullname"] = AppUtils.UserInfo.BranchName;
            Context["obj"] = obj;
        }

    }

    [Serializable]
    [DelayQuery]
    public class ExportPZDataDataSource : XWDbPagerDataSource
    {
        public ExportPZDataDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// The pager supplies the DbHelper, and the helper only runs the procedure on it.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ExportPZDataDataSourceHelper helper = new ExportPZDataDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Total");
            items.Add("Total2");
        }
    }

    #region 核心服务器方法

    //获取资金统计数据
    public partial class ExportPZDataDataSourceHelper
    {
        DbHelper dbHelper;

        public ExportPZDataDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Arguments are passed by position: ctypeid, StartDate, Enddate and a trailing 0.
            DataTable dataTable = dbHelper.ExecuteProcedure("FZGetFinanceData", queryParams["ctypeid"], queryParams["StartDate"],
                                                             queryParams["Enddate"], 0);
            return dataTable;
            
        }
    }
    #endregion
    #region 客户端方法
    public partial class ExportPZDataDataSourceHelper
    {
        // 供外调用的Helper 方法
        public static IHashObjectList DoOutQuery(IHashObject queryParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = new HashObjectList();
                IHashObjectList data = new HashObjectList();
                // This query reads the end date under the key EndDate, while DoQuery reads
                // Enddate.
                list = dbHelper.ProcedureSelect("FZGetFinanceData", queryParams["ctypeid"], queryParams["StartDate"],
                                                             queryParams["EndDate"], 0);
                foreach (IHashObject item in list)
                {
                    // A row is dropped only when both total and total2 are zero. For example,
                    // total 0 with total2 12.5 is kept.
                    if (!(Convert.ToDecimal(item["total"]) == 0 && Convert.ToDecimal(item["total2"]) == 0))
                    {
                        data.Add(item);
                    }
                }
                return data;
            }
        }
    }
    #endregion
}
