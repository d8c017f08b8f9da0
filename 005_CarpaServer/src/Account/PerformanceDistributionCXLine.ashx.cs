/*
 * Sets up a login-protected paged query for the performance distribution line report. Initialize
 * names the data source and the stored procedure and lists the three fields to total. It also
 * fixes the operator to the current user and sends empty usercode and fullname values.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class PerformanceDistributionCXLineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "PerformanceDistributionCXLineDataSource";
            ProcedureName = "Web_QueryPerformanceDistributionCXLine";
            SummaryFields = "performance,noperformance,maoli";

            // These are set after base.Initialize, so they take the place of anything the base
            // stored under these keys.
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["usercode"] = "";
            QueryParams["fullname"] = "";
            
            PagerDataProcessor = new PerformanceDistributionCXLineXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class PerformanceDistributionCXLineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {

        /// <summary>
        /// The override is empty, so joined rows pass through unchanged.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }

    }
}
