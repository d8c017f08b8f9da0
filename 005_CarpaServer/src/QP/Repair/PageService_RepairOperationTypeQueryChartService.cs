/*
 * Draws the repair operation type chart. The chart source runs Web_QueryRepairOperationType with
 * the page's dates, stype and bill type as soon as it is constructed. It adds one coordinate per
 * returned row to a single series.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairOperationTypeQueryChartService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairOperationTypeQuerChart"] = new RepairOperationTypeQueryChart(PageParams);
        }

    }
    [Serializable]
    public class RepairOperationTypeQueryChart : ChartDataSource
    {
        public RepairOperationTypeQueryChart(IHashObject pageParams)
        {
            queryParams = pageParams;
            // The query runs in the constructor, so the chart already holds data when Initialize
            // stores it in Context.
            DoRefresh();
        }

        protected override void DoRefresh()
        {
            // Clearing first stops a repeated refresh from adding a second series.
            ClearItems();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteProcedure("Web_QueryRepairOperationType",
                    new object[]{
                        UserInfo.UserID,
                        queryParams["startdate"],
                        queryParams["enddate"],
                        queryParams["stypeid"],
                        queryParams["billtype"]});
                FillChartItem(AddItem("test"), dt);
            }
        }

        private void FillChartItem(ChartItem chartItem, DataTable dt)
        {
            DataRow[] drs = dt.Select();
            foreach (DataRow dr in drs)
            {
                if (!Limit.LIMIT_CHECKCOSTPRICE)
                {
                    if (dr["fullname"].ToString() == "维修总额")
                        chartItem.AddCoordinate(dr["fullname"].ToString(), Convert.ToDouble(dr["Data"]));
                }
                else
                {
                    chartItem.AddCoordinate(dr["fullname"].ToString(), Convert.ToDouble(dr["Data"]));
                }
            }
        }
    }

}
