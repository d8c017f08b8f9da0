/*
 * Serves the page of bills not yet fully invoiced. Initialize copies the customer, branch and date
 * filters from the page parameters into the context, so each key must be present. It also names
 * total2 and total1 as the add and subtract fields for the view and creates
 * UnInvoiceBillDataSource. GetRecordsCount and the data source's helper both call FZGetWldz2 with
 * InvoceTag 3. The first only counts the rows, while the second adds a computed uninvoiced column.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCenter
{
    public class UnInvoiceBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "未完全开票单据";
            Context["StartDate"] = PageParams["StartDate"].ToString();
            Context["Enddate"] = PageParams["Enddate"].ToString();
            Context["btypeid"] = PageParams["btypeid"].ToString();
            Context["bfullname"] = PageParams["bfullname"].ToString();
            Context["ctypeid"] = PageParams["ctypeid"].ToString();
            Context["cfullname"] = PageParams["cfullname"].ToString();

            Context["datafieldadd"] = "total2";
            Context["datafielddec"] = "total1";

            Context["UnInvoiceBillDataSource"] = new UnInvoiceBillDataSource(PageParams);
            Context["enablePrint"] = UserLimit.WLFX_DY;
        }

        /// <summary>
        /// Counts the rows FZGetWldz2 returns for the given filters inside a transaction that is
        /// committed on success. Any exception rolls the transaction back and returns 0, so a
        /// failure looks the same as an empty result.
        /// </summary>
        [WebMethod]
        public int GetRecordsCount(string btypeid, string ctypeid, string StartDate, string Enddate)
        {
            int RecordsCount = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();

                    dbHelper.AddParameter("szBtypeid", btypeid);
                    dbHelper.AddParameter("StartDate", StartDate);
                    dbHelper.AddParameter("EndDate", Enddate);
                    dbHelper.AddParameter("BranchID", ctypeid);
                    dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("InvoceTag", "3");


                    DataTable dt = dbHelper.ExecuteProcedure("FZGetWldz2");

                    RecordsCount = dt.Rows.Count;

                    dbHelper.CommitTransaction();

                    return RecordsCount;
                }
                catch
                {
                    dbHelper.RollbackTransaction();

                    return 0;
                }
            }
        }

    }

    [Serializable]
    public class UnInvoiceBillDataSource : XWDbPagerDataSource
    {
        public UnInvoiceBillDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UnInvoiceBillDataSourceHelper helper = new UnInvoiceBillDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// uInvoiceTotal can be summed because the helper adds it as a real decimal column.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total1");
            items.Add("total2");
            items.Add("InvoiceTotal");
            items.Add("uInvoiceTotal");
        }
    }

    public class UnInvoiceBillDataSourceHelper
    {
        private DbHelper dbHelper;

        public UnInvoiceBillDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // ctypeid is sent as BranchID. Each value is read with ToString, so every key must
            // hold a non-null value.
            dbHelper.AddParameter("szBtypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("BranchID", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("InvoceTag", "3");

            DataTable dt = dbHelper.ExecuteProcedure("FZGetWldz2");

            // The expression column computes each row's Total minus InvoiceTotal. For example, 500
            // billed with 200 invoiced gives 300. It depends on the procedure returning both
            // columns.
            DataColumn dcTotal = dt.Columns.Add("uInvoiceTotal", typeof(decimal));
            dcTotal.Expression = "Total - InvoiceTotal";

            return dt;
        }
    }

}
