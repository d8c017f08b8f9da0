/*
 * Backs the commission detail page. Initialize puts a pager source for Web_BCommissionLineQuery
 * into the context. getbase then derives display settings from the page's type code and builds a
 * parameter object for the client. The web method getHaveData runs GP_GetProductDiscFromCommission
 * and reports whether it returned any row. The data source adds a costtotal summary only for types
 * WB and WK.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class NewB_Js_CommissionLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BCommissionLineDataSource"] = new BCommissionLineDataSource(PageParams);
            getbase(PageParams);
        }
        public void getbase(IHashObject PageParams)
        {
            string type = PageParams.GetValue<string>("type", string.Empty);
            HashObject obj = new HashObject();
            obj["type"] = type;
            obj["showZero"] = 1;
            // getbase also writes btypeall back into the page parameters, as the text 1 or 0.
            PageParams["btypeall"] = UserConfig.BtypeAll ? "1" : "0";
            // Example: type WB or SB gives a cost column width of 100; any other type gives 80.
            Context["costTotalWidth"] = (type == "WB" || type == "SB") ? "100" : "80";
            // The serial button is shown only for types WK or SK, and only when serial handling is
            // permitted and AppUtils.CheckCanSerial returns true.
            Context["seriralBtnVisible"] = ((type == "WK" || type == "SK") && Limit.LIMIT_SERIAL_DEAL && AppUtils.CheckCanSerial()) ? true : false;
            obj["startdate"] = SysData.SysStartDate;
            obj["enddate"] = PageParams.GetValue<string>("enddate");
            // ifall is 1 only when PublicManBtyM is 00001 and PublicManBty2M is also 00002;
            // otherwise it is 0.
            obj["ifall"] = (UserInfo.PublicManBtyM == "00001" && UserInfo.PublicManBty2M == "00002") ? "1" : "0";
            Context["obj"] = obj;
        }
        [WebMethod]
        public bool getHaveData(HashObject queryParams)
        {
            DataTable dt = new DataTable();
            // The helper is disposed when the using block ends, before the row count is checked.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dt = dbHelper.ExecuteProcedure("GP_GetProductDiscFromCommission", UserInfo.UserID, queryParams["type"], queryParams["curId"], queryParams["jtype"],queryParams["stypeid"]);
            }
            if (dt.Rows.Count == 0)
            {
              return false;
            }
            else
            return true;
        }
    }
    [Serializable]
    public class BCommissionLineDataSource : XWDbPagerDataSource
    {
        public BCommissionLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["sortfield"] = "";
            queryParams["sorttype"] = " ASC";
            queryParams["showZero"] = 1;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["mType"] = queryParams["type"];
            // BtypeAll is 1 only when GetBtypeAll for cg returns 3; otherwise it is 0.
            queryParams["BtypeAll"] = AppUtils.GetBtypeAll("cg")=="3"?1:0;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_BCommissionLineQuery", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            if (queryParams["type"].ToString() == "WB" || queryParams["type"].ToString() == "WK")
            {
                items.Add("costtotal");
            }
        }
    }
}
