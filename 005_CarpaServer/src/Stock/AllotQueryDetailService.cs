/*
 * Queries product detail rows through Web_QueryPtypeAllotDetail, filtered by a ptype, an employee
 * and two stock ids. Initialize fills any empty id with the user's defaults, creates the paged
 * data source and resolves each id into a display name for the page. The data source adds fixed
 * query settings and runs the procedure with the whole parameter set, totalling qty and costtotal.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class AllotQueryDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The defaults are filled in before the data source is created, since the data source
            // is built from PageParams.
            if (string.IsNullOrEmpty(PageParams["ptypeid"].ToString())) PageParams["ptypeid"] = UserInfo.PublicManPty;
            if (string.IsNullOrEmpty(PageParams["etypeid"].ToString())) PageParams["etypeid"] = UserInfo.PublicManEty;
            if (string.IsNullOrEmpty(PageParams["ktypeid"].ToString())) PageParams["ktypeid"] = UserInfo.PublicManKty;
            if (string.IsNullOrEmpty(PageParams["ktypeid1"].ToString())) PageParams["ktypeid1"] = UserInfo.PublicManKty;

            Context["AllotQueryDetailDataSource"] = new AllotQueryDetailDataSource(PageParams);
            Context["ptype"] = AppUtils.GetBaseFullName("ptype", PageParams["ptypeid"].ToString());
            Context["etype"] = AppUtils.GetBaseFullName("employee", PageParams["etypeid"].ToString());
            Context["ktype"] = AppUtils.GetBaseFullName("stock", PageParams["ktypeid"].ToString());
            Context["ktype1"] = AppUtils.GetBaseFullName("stock", PageParams["ktypeid1"].ToString());
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }

    [Serializable]
    public class AllotQueryDetailDataSource : XWDbPagerDataSource
    {
        public AllotQueryDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["sortfield"] = "";
            queryParams["sorttype"] = "asc";
            queryParams["showredbill"] = "0";
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Before each query sorttype and the page's gl value are copied under the names
            // SortKind and WhichK, and QueryType and BillType are fixed at 0.
            queryParams["SortKind"] = queryParams["sorttype"];
            queryParams["QueryType"] = 0;
            queryParams["BillType"] = 0;
            queryParams["WhichK"] = queryParams["gl"];
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPtypeAllotDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Totals are shown only for qty and costtotal.
            items.Add("qty");
            items.Add("costtotal");
        }
    }
}
