/*
 * Backs a retail date-sales detail page. Initialize copies each product, employee, branch,
 * warehouse and unit filter from PageParams into an info object for display. It defaults missing
 * or null values to an empty string, and missing dates to the month-processing date and the
 * current date. It also sets masks for cost and retail values and the print right. The data source
 * keeps PageParams itself. Its helper sends those values to the FZQueryRetailDateSaleDetail
 * procedure and returns the table unchanged. Nine quantity, amount, tax, cost and profit columns
 * are totalled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryRetailDateSaleForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A start date is used only when the key exists and its value is non-null. Otherwise
            // it falls back to the month-processing date, and the end date falls back to the
            // current date.
            String startdate = this.PageParams.ContainsKey("startdate") && (this.PageParams["startdate"] != null) ? this.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            String enddate = this.PageParams.ContainsKey("enddate") && (this.PageParams["enddate"] != null) ? this.PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            // Each filter id and name in info is the page value, or an empty string when the key
            // is absent or null.
            info["ptypeid"] = this.PageParams.ContainsKey("ptypeid") && (this.PageParams["ptypeid"] != null) ? this.PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = this.PageParams.ContainsKey("pfullname") && (this.PageParams["pfullname"] != null) ? this.PageParams["pfullname"].ToString() : "";
            info["etypeid"] = this.PageParams.ContainsKey("etypeid") && (this.PageParams["etypeid"] != null) ? this.PageParams["etypeid"].ToString() : "";
            info["efullname"] = this.PageParams.ContainsKey("efullname") && (this.PageParams["efullname"] != null) ? this.PageParams["efullname"].ToString() : "";
            info["ctypeid"] = this.PageParams.ContainsKey("ctypeid") && (this.PageParams["ctypeid"] != null) ? this.PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = this.PageParams.ContainsKey("cfullname") && (this.PageParams["cfullname"] != null) ? this.PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = this.PageParams.ContainsKey("ktypeid") && (this.PageParams["ktypeid"] != null) ? this.PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = this.PageParams.ContainsKey("kfullname") && (this.PageParams["kfullname"] != null) ? this.PageParams["kfullname"].ToString() : "";
            info["btypeid"] = this.PageParams.ContainsKey("btypeid") && (this.PageParams["btypeid"] != null) ? this.PageParams["btypeid"].ToString() : "";
            info["bfullname"] = this.PageParams.ContainsKey("bfullname") && (this.PageParams["bfullname"] != null) ? this.PageParams["bfullname"].ToString() : "";

            info["startdate"] = startdate;
            info["enddate"] = enddate;
            this.Context["info"] = info;
            // The data source gets PageParams, not info, so the fallbacks above only affect what
            // the page shows. They do not affect what the query receives.
            this.Context["UQueryRetailDateSaleForDetailDataSource"] = new UQueryRetailDateSaleForDetailDataSource(this.PageParams);

            // An empty string shows cost values, and "****" hides them when the user lacks the
            // cost-view right. ShowRetail masks retail prices in the same way.
            this.Context["ReplaceText"] = UserLimit.LSRXSTJ_CBCK ? "" : "****";
            this.Context["enablePrint"] = UserLimit.LSRXSTJ_DY;
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }

    [Serializable]
    [DelayQuery]
    public class UQueryRetailDateSaleForDetailDataSource : XWDbPagerDataSource
    {
        public UQueryRetailDateSaleForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailDateSaleForDetailDataSourceHelper helper = new UQueryRetailDateSaleForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These columns are totalled over all rows for the summary line.
            items.Add("qty");
            items.Add("Total");
            items.Add("RetailTotal");
            items.Add("DiscountTotal");
            items.Add("DeductTotal");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("CostTotal");
            items.Add("Profittotal");
        }
    }

    public class UQueryRetailDateSaleForDetailDataSourceHelper
    {
        DbHelper dbHelper;
        public UQueryRetailDateSaleForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable table = new DataTable();
            // Filters are read from queryParams with the indexer and no fallback, so any missing
            // key is passed as whatever the indexer returns.
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            // The type argument is always "M".
            dbHelper.AddParameter("@type", "M");
            // The branch filter sent to the procedure is the ctypeid page value.
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            // The operator id is sent as a string.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            table = dbHelper.ExecuteProcedure("FZQueryRetailDateSaleDetail");
            return table;
        }

    }
}
