/*
 * Sets up a sales analysis page. Initialize builds default filters: current-period dates, a branch
 * chosen by operator type, and the first listed operation. It stores them in Context with option
 * lists and permission-dependent values. The data source runs its query through
 * UBtypeSaleAnalyseDataSourceHelper, creating a new helper on each call, and names the result
 * columns that get summary totals.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UBtypeSaleAnalyseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject prms = new HashObject();
            prms["startdate"] = AppUtils.CheckMonthProcDate();
            prms["enddate"] = AppUtils.GetCruDate();
            // An operator flagged IsJmOperator starts on their own branch id and its full name;
            // every other user starts on branch "00001" with the fixed name.
            prms["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            prms["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";

            IList iList = SalePageHelper.GetOpTypeBy13();
            Context["ddlOpTypeSource"] = iList;
            IList iList1 = SalePageHelper.GetOperationListByOp(string.Empty, prms["ctypeid"].ToString());
            Context["ddlOpSource"] = iList1;
            // opid is set only when the list has entries and is taken from the first one, so an
            // empty or null list leaves info without an opid. Each entry must be a HashObject or
            // the cast throws.
            if (iList1 != null && iList1.Count >= 1)
            {
                prms["opid"] = ((HashObject)iList1[0]).GetValue<string>("opid");
            }

            Context["info"] = prms;
            Context["UBtypeSaleAnalyseDataSource"] = new UBtypeSaleAnalyseDataSource(PageParams);
            // Without KHXSFX_CBCK the page receives "****" as replacement text; with it, an empty
            // string.
            Context["ReplaceText"] = UserLimit.KHXSFX_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.KHXSFX_DY;
        }

        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }

    [Serializable]
    [DelayQuery]
    public class UBtypeSaleAnalyseDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public UBtypeSaleAnalyseDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is the PageParams object itself, so blanking these eight filters also
            // clears any values the request carried for them. opid is not reset here.
            queryParams = pageParams;
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["dtypeid"] = "";
            queryParams["ctypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UBtypeSaleAnalyseDataSourceHelper helper = new UBtypeSaleAnalyseDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("BSumQty");
            items.Add("BSumTotal");
            items.Add("Sqty");
            items.Add("STotal");
            items.Add("CostTotal");
            items.Add("Profittotal");
        }
    }
}
