/*
 * Sets up a paged query page backed by the Web_QueryRepairSaleCostFxQuery procedure. It sums three
 * columns, passes the current user as OperatorId, and puts the bill type list in the page context.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.QP.Repair
{
    [NeedLogin()]
    public class RepairSaleCostFxQueryService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "RepairSaleCostFxQueryDataSource";
            ProcedureName = "Web_QueryRepairSaleCostFxQuery";
            SummaryFields = "zqtotalmoney,costtotal,maoli";
            QueryParams["OperatorId"] = UserInfo.UserID;

            PagerDataProcessor = new RepairSaleCostFxQueryXWDbPagerDataProcessor();
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }

    [Serializable]
    public class RepairSaleCostFxQueryXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// Left empty, so no extra work is done on the table after the join step.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }

    }
}
