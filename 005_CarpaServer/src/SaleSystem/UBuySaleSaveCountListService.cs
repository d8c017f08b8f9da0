/*
 * Sets up a count list page. Initialize copies filters from the page parameters into a new info
 * object, using empty-string or date defaults, and stores it in Context together with the assist
 * type list and a data source. The data source keeps the raw page parameters as its query
 * parameters. On each query it hands them to UBuySaleSaveCountListDataSourceHelper, which binds
 * them to the FZBuySaleSaveCount procedure and returns its table unchanged.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UBuySaleSaveCountListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string startdate = PageParams.ContainsKey("startdate") && null != PageParams["startdate"] ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && null != PageParams["enddate"] ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            // Unlike the aliased prms in SalePtypeOrderDetailService, this is a new object. The
            // defaults therefore reach only info, and the data source still gets the page
            // parameters as they came in.
            IHashObject prms = new HashObject();
            prms["ptypeid"] = PageParams.ContainsKey("ptypeid") && null != PageParams["ptypeid"] ? PageParams["ptypeid"].ToString() : "";
            prms["pfullname"] = PageParams.ContainsKey("pfullname") && null != PageParams["pfullname"] ? PageParams["pfullname"].ToString() : "";
            prms["ktypeid"] = PageParams.ContainsKey("ktypeid") && null != PageParams["ktypeid"] ? PageParams["ktypeid"].ToString() : "";
            prms["kfullname"] = PageParams.ContainsKey("kfullname") && null != PageParams["kfullname"] ? PageParams["kfullname"].ToString() : "";
            // Here the branch filter is kept under branchid, the key the helper reads for
            // BranchId.
            prms["branchid"] = PageParams.ContainsKey("branchid") && null != PageParams["branchid"] ? PageParams["branchid"].ToString() : "";
            prms["cfullname"] = PageParams.ContainsKey("cfullname") && null != PageParams["cfullname"] ? PageParams["cfullname"].ToString() : "";
            prms["startdate"] = startdate;
            prms["enddate"] = enddate;

            Context["info"] = prms;
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["UBuySaleSaveCountListDataSource"] = new UBuySaleSaveCountListDataSource(PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class UBuySaleSaveCountListDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public UBuySaleSaveCountListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // No keys are defaulted here, so the helper reads the page parameters exactly as
            // passed.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UBuySaleSaveCountListDataSourceHelper helper = new UBuySaleSaveCountListDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryParams);
            return dt;
        }

        /// <summary>
        /// These are the columns of the procedure's result that receive summary totals in the
        /// pager.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("befNum");
            items.Add("befTotal");
            items.Add("currBuyNum");
            items.Add("currBuyTotal");
            items.Add("admeasureNum");
            items.Add("admeasureTotal");
            items.Add("currSaleCost");
            items.Add("acceptNum");
            items.Add("acceptTotal");
            items.Add("currSaleNum");
            items.Add("currSaleTotal");
            items.Add("currSaleCost");
            items.Add("finalNum");
            items.Add("finalTotal");
            items.Add("Profit");
        }
    }
    public class UBuySaleSaveCountListDataSourceHelper
    {
        private DbHelper dbHelper;

        public UBuySaleSaveCountListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("BranchId", queryParams["branchid"]);
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            // These four arguments do not depend on the request. The -1 used for size and color is
            // the same value the attribute arguments below send for a blank filter.
            dbHelper.AddParameter("kFlag", 'K');
            dbHelper.AddParameter("DisplayFlag", 'L');
            dbHelper.AddParameter("sizeID", -1);
            dbHelper.AddParameter("ColorID", -1);
            // For each of the eight attribute slots, an empty otypeidN is sent as a boxed -1 and
            // any other value is passed through; for example otypeid3 "" gives attrib3 -1, and "7"
            // gives "7". ToString() is called on each value directly, so a null value throws. None
            // of these keys is set in this file.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            // For the parent type ids the blank marker is "0" rather than an empty string. For
            // example, otypeParentId2 "0" gives attribTypeid2 -1, while "" is passed through as an
            // empty string.
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            DataTable dt = dbHelper.ExecuteProcedure("FZBuySaleSaveCount");
            return dt;

        }
    }
}
