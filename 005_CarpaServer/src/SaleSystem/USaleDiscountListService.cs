/*
 * Backs the USaleDiscountList page. Initialize settles the date range and branch filter, stores
 * them in the context info and also back into PageParams, and creates USaleDiscountListDataSource
 * over those same parameters. For each query the data source passes its DbHelper to
 * USaleDiscountListDataSourceHelper. The helper fills in defaults, sends the filters to
 * FZPtypeSaleFxQry_BS and returns the resulting table unchanged. Ten quantity and amount columns
 * are totalled.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class USaleDiscountListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A date is taken from the page only when the key exists and its value is not null.
            // Otherwise the start defaults to CheckMonthProcDate and the end to GetCruDate.
            string startdate =
                PageParams.ContainsKey("startdate") && PageParams["startdate"] != null
                ? PageParams["startdate"].ToString()
                : AppUtils.CheckMonthProcDate();

            string enddate =
                PageParams.ContainsKey("enddate") && PageParams["enddate"] != null
                ? PageParams["enddate"].ToString()
                : AppUtils.GetCruDate();

            IHashObject info = new HashObject();
            info["startdate"] = startdate;
            info["enddate"] = enddate;
            // Writing the settled dates back into PageParams means the data source, which receives
            // this object, queries the same range the page shows, even when the page sent no
            // dates.
            PageParams["startdate"] = startdate;
            PageParams["enddate"] = enddate;
            // The branch id and name each default to an empty string when the key is absent or its
            // value is null.
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            Context["info"] = info;
            Context["USaleDiscountListDataSource"] = new USaleDiscountListDataSource(PageParams);

            // Without the SPXSFX_CBCK permission the replacement text is ****.
            Context["ReplaceText"] = UserLimit.SPXSFX_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.SPXSFX_DY;
        }
    }

    [Serializable]
    public class USaleDiscountListDataSource : XWDbPagerDataSource
    {
        public USaleDiscountListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) { queryParams = pageParams; }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            USaleDiscountListDataSourceHelper helper = new USaleDiscountListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("backQty");
            items.Add("backTotal");
            items.Add("SupplyQty");
            items.Add("SupplyTotal");
            items.Add("FactSaleQty");
            items.Add("FactSaleTotal");
            items.Add("CostTotal");
            items.Add("GainTotal");
        }

    }
    public class USaleDiscountListDataSourceHelper
    {
        private DbHelper dbHelper;
        public USaleDiscountListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname becomes 全部. The value is written into
            // queryParams itself, so later reads of the same object see it.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                { queryParams["ochildfullname"] = "全部"; }
            }

            // Mode, Btypeid, Etypeid, Ktypeid and deptid are sent as fixed empty strings. Only the
            // product parent id, the dates, ifstop, the sale method name, the branch and vchtype
            // come from the page.
            this.dbHelper.AddParameter("cMode", "");
            this.dbHelper.AddParameter("Ptype_Parid", queryParams["ptypeid"]);
            this.dbHelper.AddParameter("BenginDate", queryParams["startdate"]);
            this.dbHelper.AddParameter("Enddate", queryParams["enddate"]);
            this.dbHelper.AddParameter("Btypeid", "");
            this.dbHelper.AddParameter("Etypeid", "");
            this.dbHelper.AddParameter("Ktypeid", "");
            this.dbHelper.AddParameter("isStop", queryParams["ifstop"]);
            this.dbHelper.AddParameter("deptid", "");

            //销售方式筛选按名称对接老系统
            this.dbHelper.AddParameter("SaleTraitName", queryParams["ochildfullname"]);

            this.dbHelper.AddParameter("Branchid", queryParams["ctypeid"]);
            this.dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            // vchtype is sent as an empty string when the key is absent.
            this.dbHelper.AddParameter("vchtype", queryParams.ContainsKey("vchtype") ? queryParams["vchtype"] : "");
            // OpID is 0 when opid is missing or empty; otherwise the page value is sent.
            this.dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            DataTable dt = this.dbHelper.ExecuteProcedure("FZPtypeSaleFxQry_BS");
            return dt;

        }
    }
}
