/*
 * Sets up a paged ptype item query. Initialize names the data source and the
 * Web_QueryPtypeItemSearch procedure, totals qty and nqty, and fixes OperatorId to the current
 * user and unitType to "0". It also attaches a processor whose after-join step does nothing.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 商品项查询
    /// </summary>
    [NeedLogin]
    public class PtypeItemSearchService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //数据源
            PagerDataSourceName = "PtypeItemSearchDataSource";
            //数据过程
            ProcedureName = "Web_QueryPtypeItemSearch";
            SummaryFields = "qty,nqty";
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["unitType"] = "0";
            PagerDataProcessor = new PtypeItemSearchXWDbPagerDataProcessor();
        }
    }

    /// <summary>
    /// ptype数据处理过程
    /// </summary>
    [Serializable]
    public class PtypeItemSearchXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The body is empty and does not call the base method, so no post-join processing runs on
        /// the result table.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {

        }
    }
}
