/*
 * Builds chart data for monthly repair counts. The constructor stores the page parameters and
 * loads data at once through DoRefresh. DoRefresh calls the stored procedure with stypeid,
 * billtype and the current user's id, clears any existing series, and fills one series with a
 * point per returned row. The X value is the repairMonth text and the Y value is repairCount.
 * SetChartParams only sets the two axis titles.
 */
using Galbenia.Web.Script;
using System;
using System.Data;
using System.Linq;

namespace CarpaServer.QP.Repair
{
    [Serializable]
    public class CarRepairCountChartDataSource : ChartDataSource,IChartParamsInit
    {


        /// <summary>
        /// DoRefresh reads queryParams, so the assignment must come before the call.
        /// </summary>
        public CarRepairCountChartDataSource(IHashObject pageParams)
            : base(true)
        {
            queryParams = pageParams;
            DoRefresh();
        }



        void IChartParamsInit.SetChartParams(ChartParams chartParams)
        {
            chartParams.AxisYTitle = "维修次数";
            chartParams.AxisXTitle = "月份";
        }

        protected override void DoRefresh()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", queryParams["stypeid"].ToString());
                dbHelper.AddParameter("@billtype", queryParams["billtype"].ToString());
                dbHelper.AddParameter("@operatorId", UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteProcedure("Qp_Web_FindCarRepairCountInMonth");
                SetColounmDisplayName(dt);
                // Clearing first means a repeat refresh replaces the single series instead of
                // adding another one.
                ClearItems();
                FillChartItem(AddItem("test"), dt);
            }
        }

        private void FillChartItem(ChartItem chartItem, DataTable dt)
        {
            DataRow[] rows = dt.Select();

            foreach (DataRow item in rows)
            {
                chartItem.AddCoordinate(item["repairMonth"].ToString(), Convert.ToDouble(item["repairCount"]));
            }
        }

        protected void SetColounmDisplayName(DataTable dt)
        {
            DataRow[] rows = dt.Select();

            foreach (DataRow item in rows)
            {
                string monthStr = item["repairMonth"].ToString();
                item["repairMonth"] = monthStr;
            }
        }
    }
}
