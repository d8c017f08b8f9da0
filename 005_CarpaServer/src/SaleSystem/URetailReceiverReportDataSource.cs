/*
 * Builds the retail receiver report. The paged data source passes its stored page parameters to a
 * helper, which binds them as stored-procedure parameters, runs FZGetRetailReceiverReport and
 * appends three computed total columns. The summary list names the procedure's own amount columns
 * and those computed totals. The totals therefore have to be added to the table before it is
 * returned, or the summing would not find them.
 */
using System;
using System.Data;


using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class URetailReceiverReportDataSource : XWDbPagerDataSource
    {
    
        public URetailReceiverReportDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // queryParams and pageParams are the same object, so this also blanks ktypeid in the
            // caller's parameter set. The parameters given at construction therefore always send
            // an empty @Ktypeid.
            queryParams["ktypeid"]=("");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            URetailReceiverReportDataSourceHelper uSaleHelper = new URetailReceiverReportDataSourceHelper(dbHelper);
            return uSaleHelper.DoQuery(queryParams);
        }
        /// <summary>
        /// Keeps whatever summary items the base class registers and adds the sale, return and fact
        /// amounts. Each name must match a column in the table DoQuery returns, including the three
        /// computed totals.
        /// </summary>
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
    public class URetailReceiverReportDataSourceHelper
    {
        DbHelper dbHelper;
        public URetailReceiverReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Operator", queryParams["opetypeid"]);
            dbHelper.AddParameter("@Flag", 1);
            dbHelper.AddParameter("@LSPFFlag", 2);
            // The operator ID comes from the session user, not from the page parameters, and is
            // sent as text.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            DataTable dt = dbHelper.ExecuteProcedure("FZGetRetailReceiverReport");
            // The DataTable evaluates expression columns per row. For example, cashsum 100,
            // creditsum 20, replacecashsum 0 and cardspaysum 30 give salesumtotal 150. A DBNull
            // operand makes the whole sum DBNull.
            DataColumn salesumtotal = dt.Columns.Add("salesumtotal", typeof(decimal));
            salesumtotal.Expression= "cashsum + creditsum + replacecashsum + cardspaysum";
            DataColumn returnsumtotal = dt.Columns.Add("returnsumtotal", typeof(decimal));
            returnsumtotal.Expression= "returncashsum + returncreditsum + returnreplacecashsum + returncardspaysum";
            DataColumn factsumtotal = dt.Columns.Add("factsumtotal", typeof(decimal));
            factsumtotal.Expression= "factcashsum + factcreditsum + factreplacecashsum + factcardspaysum";
            return dt;
        }
    }
}
