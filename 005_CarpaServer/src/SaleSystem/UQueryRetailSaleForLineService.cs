/*
 * Builds the criteria for a retail-sales-by-line query page and hands the page a paged data source
 * that runs the query. Initialize copies each optional filter from PageParams into an info hash,
 * using an empty string when a filter is missing or null and AppUtils fallbacks when a date is
 * missing. It then stores that hash, an assist-type list, the data source and two
 * permission-driven flags in Context for the page to read. The data source delegates the real
 * query to UQueryRetailSaleForLineDataSourceHelper and names the columns to be totaled.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
    public class UQueryRetailSaleForLineService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // A missing or null startdate falls back to AppUtils.CheckMonthProcDate(), and a
            // missing or null enddate falls back to AppUtils.GetCruDate(); both are kept as
            // strings and are not parsed here.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            // Every key is always written, so the page can read any filter from info without a
            // presence check; a missing or null parameter becomes an empty string.
            IHashObject info = new HashObject();

            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["startdate"] = startdate;
            info["enddate"] = enddate;

            info["oparenttypeid"] = PageParams.ContainsKey("oparenttypeid") && PageParams["oparenttypeid"] != null ? PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = PageParams.ContainsKey("oparentfullname") && PageParams["oparentfullname"] != null ? PageParams["oparentfullname"].ToString() : "";
            info["ochildtypeid"] = PageParams.ContainsKey("ochildtypeid") && PageParams["ochildtypeid"] != null ? PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = PageParams.ContainsKey("ochildfullname") && PageParams["ochildfullname"] != null ? PageParams["ochildfullname"].ToString() : "";
            info["ifstop"] = PageParams.ContainsKey("ifstop") && PageParams["ifstop"] != null ? PageParams["ifstop"].ToString() : "";
            info["ifxiaopiao"] = PageParams.ContainsKey("ifxiaopiao") && PageParams["ifxiaopiao"] != null ? PageParams["ifxiaopiao"].ToString() : "";
            info["ifdraft"] = PageParams.ContainsKey("ifdraft") && PageParams["ifdraft"] != null ? PageParams["ifdraft"].ToString() : "";

            // info is only what the page shows back; the data source below receives the raw
            // PageParams, so the defaulted dates computed above are not part of the query
            // parameters.
            this.Context["info"] = info;

            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();
            this.Context["UQueryRetailSaleForLineDataSource"] = new UQueryRetailSaleForLineDataSource(this.PageParams);
            // ShowRetail is an empty string when UserLimit.SJQX_LSJ is true and the literal "****"
            // otherwise; PrintEnable passes the UserLimit.LSXSTJ_DY value through unchanged.
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            this.Context["PrintEnable"] = UserLimit.LSXSTJ_DY;
        }
    }

    /// <summary>
    /// Pager data source for this page, bound to the current user's connection string; it keeps the
    /// page parameters in queryParams so the query can run later with a DbHelper supplied by the
    /// base class.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQueryRetailSaleForLineDataSource : XWDbPagerDataSource
    {
        public UQueryRetailSaleForLineDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        /// <summary>
        /// A new helper is built around the supplied DbHelper on every call, and the parameter hash
        /// is passed through untouched.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailSaleForLineDataSourceHelper helper = new UQueryRetailSaleForLineDataSourceHelper(dbHelper);

            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Names the result columns to total; each name has to match a column in the table the
        /// helper returns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("s_tax_total");
            items.Add("tqty");
            items.Add("t_tax_total");
            items.Add("sqty");
            items.Add("sx_tax_total");
            items.Add("retailtotal");
            items.Add("deducttotal");
            items.Add("taxtotal");
        }
    }
}
