/*
 * Configures a paged statistics page that runs Web_QueryStatSellBackBase through the base query
 * service and totals the listed summary columns. Initialize fixes the operator, first page, page
 * size and flags before any query runs. It also attaches a data processor whose after-join step
 * does nothing.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatPtypeSellBackListService : XWDbQueryPageService
    {

        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "StatSellBackBaseDataSource";
            ProcedureName = "Web_QueryStatSellBackBase";
            SummaryFields = "qty,taxtotal,outqty,backqty,outmoney,backmoney,nqty";
            QueryParams["chvOperatorID"] = UserInfo.UserID;
            QueryParams["intPageNo"] = "1";
            QueryParams["chkRed"] = "0";
            // The page size comes from the user's default row count.
            QueryParams["intPageSize"] = UserInfo.UserDeRowCount;
            QueryParams["chrFlag"] = "1";
            QueryParams.CheckSetValue("atypeid", "");
            PagerDataProcessor = new StatSellBackBaseXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class StatSellBackBaseXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The empty body replaces the base after-join step with no work.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}
