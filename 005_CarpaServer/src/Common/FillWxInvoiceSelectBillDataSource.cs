/*
 * Lists bills available for invoicing. The constructor stores the date range, bill types,
 * counterparty id, stypeid and state. DoQuery passes those values, plus optional filters, to
 * Gp_WXInvoiceQueryOldBill, then derives noinvoicetotal for each row. The pager sums three money
 * columns.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 开票结算查询
    /// </summary>
    [Serializable]
    public class FillWxInvoiceSelectBillDataSource : XWDbPagerDataSource
    {
        public FillWxInvoiceSelectBillDataSource(string startDate, string endDate, string szBillType, string btypeid, string stypeid, int state)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams["startDate"] = startDate;
            this.queryParams["endDate"] = endDate;
            // btypeid is stored under szBtypeID, the key that DoQuery reads.
            this.queryParams["szBtypeID"] = btypeid;
            this.queryParams["szBillType"] = szBillType;
            this.queryParams["stypeid"] = stypeid;
            this.queryParams["state"] = state;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These three columns get summary totals. noinvoicetotal must already exist as a
            // column in the procedure's result, because DoQuery only assigns to it.
            items.Add("totalmoney");
            items.Add("taxtotal");
            items.Add("noinvoicetotal");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Arguments are positional, so their order must match the procedure's parameters.
            // szEtypeid, szKtypeid, szBillCode and ptypeid are not set by the constructor, so they
            // fall back to empty strings unless set elsewhere.
            DataTable dt = dbHelper.ExecuteProcedure("Gp_WXInvoiceQueryOldBill", queryParams["startDate"], queryParams["endDate"],
                                      queryParams["szBtypeID"], queryParams.GetValue<string>("szEtypeid", ""),
                                      queryParams.GetValue<string>("szKtypeid", ""), queryParams.GetValue<string>("stypeid", ""),
                                      queryParams.GetValue<string>("szBillCode", ""), queryParams["szBillType"],
                                      queryParams.GetValue<int>("state"), queryParams.GetValue<string>("ptypeid", ""),UserInfo.UserID);

            foreach (DataRow row in dt.Rows)
            {
                // For example, totalmoney 113 and taxtotal 13 give noinvoicetotal 100. The decimal
                // casts mean a DBNull would throw.
                row["noinvoicetotal"] = (decimal)row["totalmoney"] - (decimal)row["taxtotal"];
            }

            return dt;
        }
    }
}
