/*
 * Prepares a detail-ledger page for costs, in one of two modes chosen by the "mode" page
 * parameter. Initialize sets the title and which filter is visible, and fills a default filter
 * object with ids and a date range. It then hands the raw page parameters to a paging data source.
 * On each query, that source uses a helper to call the stored procedure FZMXZBGetAllList. The
 * helper drops rows whose RedOld is 'T' unless "ifshowred" is true.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
    public class BcostStatBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only "B" gives the first title; every other mode value, "E" included, gets the
            // second title.
            Context["title"] = PageParams["mode"].ToString() == "B" ? "单位费用--明细账本" : "职员费用--明细账本";
            // At most one of these two flags is true; a mode other than "B" or "E" leaves both
            // false and hides both filters.
            Context["BIsVisible"] = PageParams["mode"].ToString() == "B";
            Context["EIsVisible"] = PageParams["mode"].ToString() == "E";

            // A missing or null StartDate falls back to AppUtils.CheckMonthProcDate; the end date
            // reads the key "Enddate" and falls back to AppUtils.GetCruDate.
            string ainDate = PageParams.ContainsKey("StartDate") && PageParams["StartDate"] != null ? PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate(); ;
            string aOutDate = PageParams.ContainsKey("Enddate") && PageParams["Enddate"] != null ? PageParams["Enddate"].ToString() : AppUtils.GetCruDate();

            // Missing or null ids become empty strings, so the form never receives null for them.
            IHashObject info = new HashObject();
            info["btypeid"] = (PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null) ? PageParams["btypeid"].ToString() : "";
            info["etypeid"] = (PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null) ? PageParams["etypeid"].ToString() : "";
            info["startdate"] = ainDate;
            info["enddate"] = aOutDate;
            Context["info"] = info;
            // The data source receives PageParams itself, not info, so its query reads "mode",
            // "btypeid", "etypeid", "startdate", "enddate" and "ifshowred" from the page
            // parameters.
            Context["BcostStatBillDetailDataSource"] = new BcostStatBillDetailDataSource(PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class BcostStatBillDetailDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {

        /// <summary>
        /// The parameters are kept as given and are read only later, when DoQuery runs.
        /// </summary>
        public BcostStatBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        #region XWDbPagerDataSource 成员

        /// <summary>
        /// A new helper is built on the supplied DbHelper for every query, so no state carries over
        /// between queries.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BcostStatBillDetailDataSourceHelper helper = new BcostStatBillDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }

        #endregion


    }

    /// <summary>
    /// Adds procedure parameters to the DbHelper it is given, then runs the procedure on it.
    /// </summary>
    public class BcostStatBillDetailDataSourceHelper
    {
        DbHelper dbHelper;
        public BcostStatBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 查询条件中删除了科目
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // This is a hard unboxing cast, so "ifshowred" must hold a boolean; a null value or
            // any other type throws here, before any parameter is added.
            bool hasRedOld = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("cMode", "G");
            dbHelper.AddParameter("szAtypeId", "");
            // The mode value ("B" or "E") is passed as szPtypeId; apart from the ids and dates,
            // every other argument is a fixed constant.
            dbHelper.AddParameter("szPtypeId", queryParams["mode"].ToString());
            dbHelper.AddParameter("szBtypeId", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtypeId", "");
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"].ToString());
            dbHelper.AddParameter("szEndData", queryParams["enddate"].ToString());
            dbHelper.AddParameter("ifjs", "0");
            dbHelper.AddParameter("ifstop", "");
            dbHelper.AddParameter("SaleTraitname", "");
            dbHelper.AddParameter("deptid", "");
            DataTable dt = dbHelper.ExecuteProcedure("FZMXZBGetAllList");

            // Red rows are kept only when the caller asked for them; otherwise the result is
            // filtered.
            if (!hasRedOld)
            {
                dt = FormatData(dt);
            }
            return dt;
        }

        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            // ToTable copies only the rows the filter lets through into a new table; for example,
            // 5 rows with 2 marked 'T' come back as 3.
            table = dv.ToTable();
            return table;
        }

    }
}
