/*
 * Prepares the monthly repair count page from the stypeid and billtype page parameters. Initialize
 * runs the stored procedure and puts two data sources into Context under the names the page binds
 * to: a chart and a paged table. Both data sources run the same procedure again with the page
 * parameters. The nested table source also totals the repaircount column.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class CarRepairCountInMonthService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string stypeid = PageParams["stypeid"].ToString();
            string billtype = PageParams["billtype"].ToString();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid);
                dbHelper.AddParameter("@billtype", billtype);
                dbHelper.AddParameter("@operatorId", UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteProcedure("Qp_Web_FindCarRepairCountInMonth");
                SetColounmDisplayName(dt);
                // The chart data source runs its own query in its constructor, so this line hits
                // the database a second time.
                Context["ChartDataSource"] = new CarRepairCountChartDataSource(PageParams);
            }
            Context["CarRepairCountDataSource"] = new FindCarRepairCountDataSource(PageParams);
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

        [Serializable]
        public class FindCarRepairCountDataSource : XWDbPagerDataSource
        {
            /// <summary>
            /// The base class is given the logged-in user's connection string.
            /// </summary>
            public FindCarRepairCountDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                // The values are stored back in string form, as the procedure call expects.
                queryParams["stypeid"] = pageParams["stypeid"].ToString();
                queryParams["billtype"] = pageParams["billtype"].ToString();

            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // The dbHelper argument is not used. The procedure runs through AppUtilsFunction
                // with the stored queryParams.
                return AppUtilsFunction.ExecuteProcedure("Qp_Web_FindCarRepairCountInMonth",queryParams);
            }

            public override void AddSummaryItems(SummaryItemCollection items)
            {
                // This adds a summary total for the repaircount column of the paged result.
                items.Add("repaircount");
            }
        }
    }
}
