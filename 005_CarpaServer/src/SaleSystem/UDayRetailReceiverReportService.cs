/*
 * Backs a daily retail receiver report. The page service puts a data source and a print flag in
 * the context, and the data source passes each query to a helper along with its DbHelper. The
 * helper runs FZGetRetailReceiverReport and appends three computed total columns: sale, return and
 * fact. Summaries are requested for the twelve returned amounts and the three totals, after any
 * summaries the base class adds.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
	public class UDayRetailReceiverReportService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            Context["UDayRetailReceiverReportDataSource"] = new UDayRetailReceiverReportDataSource(PageParams);
            Context["printEnable"] = UserLimit.LSSYBB_DY;
        }
	}

    [Serializable]
    public class UDayRetailReceiverReportDataSource : XWDbPagerDataSource
    {
        public UDayRetailReceiverReportDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) { queryParams = pageParams; }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built for each query around the DbHelper the pager supplies, so the
            // parameters are added to that same DbHelper.
            UDayRetailReceiverReportDataSourceHelper sqlHelper = new UDayRetailReceiverReportDataSourceHelper(dbHelper);
            return sqlHelper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);

            items.Add("cashsum");
            items.Add("creditsum");
            items.Add("replacecashsum");
            items.Add("cardspaysum");
            items.Add("salesumtotal");

            items.Add("returncashsum");
            items.Add("returncreditsum");
            items.Add("returnreplacecashsum");
            items.Add("returncardspaysum");
            items.Add("returnsumtotal");

            items.Add("factcashsum");
            items.Add("factcreditsum");
            items.Add("factreplacecashsum");
            items.Add("factcardspaysum");
            items.Add("factsumtotal");
        }

    }

    public class UDayRetailReceiverReportDataSourceHelper
    {
        private DbHelper dbHelper;
        public UDayRetailReceiverReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Page values are passed on as they are, with no defaults or checks.
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Operator", queryParams["opetypeid"]);
            // Flag and LSPFFlag are fixed at 2 for every query.
            dbHelper.AddParameter("@Flag", 2);
            dbHelper.AddParameter("@LSPFFlag", 2);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            DataTable dt = dbHelper.ExecuteProcedure("FZGetRetailReceiverReport");
            // Each total is a computed DataColumn, so its value is derived from the row's four
            // amounts; for example, cashsum 100, creditsum 20, replacecashsum 0 and cardspaysum 30
            // give a salesumtotal of 150. Adding a column whose name the result already has throws
            // an exception, and each source column named in an expression must exist for the
            // expression to be accepted.
            DataColumn salesumtotal = dt.Columns.Add("salesumtotal", typeof(decimal));
            salesumtotal.Expression = "cashsum + creditsum + replacecashsum + cardspaysum";

            DataColumn returnsumtotal = dt.Columns.Add("returnsumtotal", typeof(decimal));
            returnsumtotal.Expression = "returncashsum + returncreditsum + returnreplacecashsum + returncardspaysum";

            DataColumn factsumtotal = dt.Columns.Add("factsumtotal", typeof(decimal));
            factsumtotal.Expression = "factcashsum + factcreditsum + factreplacecashsum + factcardspaysum";
            return dt;
        }
    }
}
