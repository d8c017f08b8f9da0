/*
 * Backs the repair operation type query page: its data source runs
 * Web_QueryRepairOperationTypeQuery with the page parameters plus the operator ID and reports ten
 * summary columns.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairOperationTypeQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["RepairOperationTypeQueryDataSource"] = new RepairOperationTypeQueryDataSource(this.PageParams);
        }
    }
    [Serializable]
    public class RepairOperationTypeQueryDataSource : XWDbPagerDataSource
    {
        public RepairOperationTypeQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page's own parameter object is kept rather than copied, so writing OperatorId
            // here also changes it for the page.
            queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Runs through AppUtilsFunction, so the dbHelper passed in is not used.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryRepairOperationTypeQuery", queryParams);
        }

        /// <summary>
        /// Registers ten result columns as summary items, from repair time through repair profit.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {               ////修理时间 
            items.Add("repairtime");   ////优惠合计 
            items.Add("discounttotal");   ////成本合计 
            items.Add("costtotal");    ////成本利润 
            items.Add("costprofit");    ////零件合计 
            items.Add("ptypetotal");    ////零件成本 
            items.Add("ptypecosttotal");    ////零件利润 
            items.Add("ptypeprofit");    ////维修合计 
            items.Add("repairtotal");    ////维修成本 
            items.Add("repaircost");    ////维修利润 
            items.Add("repairprofit");
        }
    }
}
