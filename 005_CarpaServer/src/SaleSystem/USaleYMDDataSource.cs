/*
 * Produces sales statistics by year, month or day. The data source passes page parameters to a
 * helper, which trims the date range to the chosen granularity and binds constants plus the
 * customer and branch filters. It then runs FZSaleYMD. AddSummaryItems replaces the base summary
 * list rather than extending it, and registers only qty, Total, CostTotal, Profittotal, ArTotal
 * and BackTotal.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class USaleYMDDataSource : XWDbPagerDataSource
    {
    
        public USaleYMDDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleYMDDataSourceHelper uSaleHelper = new USaleYMDDataSourceHelper(dbHelper);

            return uSaleHelper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("CostTotal");       
            items.Add("Profittotal");
            items.Add("ArTotal");
            items.Add("BackTotal");
        }

    }
    public class USaleYMDDataSourceHelper
    {
        DbHelper dbHelper;
        public USaleYMDDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string type = queryParams["type"].ToString();
            string startdate = queryParams["startdate"].ToString();
            string enddate = queryParams["enddate"].ToString();
            // Dates are expected as yyyy-MM-dd text. Y keeps four characters (yyyy), M keeps seven
            // (yyyy-MM) and D keeps ten. Any other type leaves both dates whole. A string shorter
            // than the cut makes Substring throw ArgumentOutOfRangeException.
            switch (type)
            {
                case "Y":
                    startdate = startdate.Substring(0, 4);
                    enddate = enddate.Substring(0, 4);
                    break;
                case "M":
                    startdate = startdate.Substring(0, 7);
                    enddate = enddate.Substring(0, 7);
                    break;
                case "D":
                    startdate = startdate.Substring(0, 10);
                    enddate = enddate.Substring(0, 10);
                    break;
            }

            // Only btypeid, the trimmed dates, type and ctypeid come from the page; every other
            // parameter below is a constant.
            dbHelper.AddParameter("szPtypeId", "");
            dbHelper.AddParameter("szKtypeid", "");
            dbHelper.AddParameter("szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("BeginDate", startdate);
            dbHelper.AddParameter("EndDate", enddate);
            dbHelper.AddParameter("type", type);
            dbHelper.AddParameter("ifstop", 1);
            dbHelper.AddParameter("attrib1", -1);
            dbHelper.AddParameter("attrib2", -1);
            dbHelper.AddParameter("attrib3", -1);
            dbHelper.AddParameter("attrib4", -1);
            dbHelper.AddParameter("Assist1TypeID", -1);
            dbHelper.AddParameter("Assist2TypeID", -1);
            dbHelper.AddParameter("Assist3TypeID", -1);
            dbHelper.AddParameter("Assist4TypeID", -1);
            dbHelper.AddParameter("SaleTraitname", "全部");
            dbHelper.AddParameter("@Etypeid", "");
            dbHelper.AddParameter("@deptid", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            DataTable table = dbHelper.ExecuteProcedure("FZSaleYMD");
            return table;
        }
    }
}
