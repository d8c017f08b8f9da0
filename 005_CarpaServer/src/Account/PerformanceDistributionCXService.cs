/*
 * Configures the performance-distribution query page on XWDbQueryPageService. It sets the data
 * source name, procedure, summed columns and current operator. It attaches a processor whose
 * post-join step leaves the table unchanged.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 业绩分配查询
    /// </summary>
    [NeedLogin]
    public class PerformanceDistributionCXService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //输入数据源初始名  
            this.PagerDataSourceName = "PerformanceDistributionCXDataSource";
            //输入查询所使用的过程名
            this.ProcedureName = "Web_QueryPerformanceDistributionCX";
            // Comma-separated list of result columns that get summary totals.
            this.SummaryFields = "performance,noperformance,maoli";

            // Passes the logged-in user to the procedure as OperatorId.
            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.PagerDataProcessor = new PerformanceDistributionCXXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class PerformanceDistributionCXXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// No extra work after the join; rows reach the page exactly as joined.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            
        }
    }
}
