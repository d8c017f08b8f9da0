/*
 * Builds the product sales-order statistics page. Initialize fills an "info" object with default
 * date ranges and branch and customer fields, and registers a paging data source built from the
 * raw page parameters. It also puts operation lists and permission flags in Context. The data
 * source hands each query to a helper and names the columns to total, and GetOperationList lets
 * the page reload operations when the type or branch changes.
 */
using System.Data;
using System;
using Galbenia.Common;
using System.Collections;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class SalePtypeOrderService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["jhstartdate"] = AppUtils.CheckMonthProcDate();
            info["jhenddate"] = AppUtils.GetCruDate();
            // Page parameters win. Otherwise a JmOperator gets their own branch and everyone else
            // gets "00001". The full name on the next line follows the same order, so the id and
            // name stay paired.
            info["ctypeid"] = this.PageParams.ContainsKey("ctypeid") ? this.PageParams.GetValue<string>("ctypeid").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
			info["cfullname"] = this.PageParams.ContainsKey("cfullname") ? this.PageParams.GetValue<string>("cfullname").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
			info["btypeid"] = this.PageParams.ContainsKey("btypeid") ? this.PageParams.GetValue<string>("btypeid").ToString() : "";
			// The name is read from the "btypeid_bfullname" parameter but stored under
			// "bfullname".
			info["bfullname"] = this.PageParams.ContainsKey("btypeid_bfullname") ? this.PageParams.GetValue<string>("btypeid_bfullname").ToString() : "";
            Context["info"] = info;
            
            this.Context["SalePtypeOrderDataSource"] = new SalePtypeOrderDataSource(this.PageParams);
            // This must run after ctypeid is set above, because the operation list is filtered by
            // that branch. The same list backs both context keys.
            this.Context["ddlOpTypeSource1"] = Context["Opid3"] = SalePageHelper.GetOperationListAndEmptyByOp(1, info["ctypeid"].ToString());
            Context["enablePrint"] = UserLimit.SPXSDHTJ_DY;
            Context["enableLinkPage"] = UserLimit.KHDHTJ;
            AppUtils.GetDigits(Context);
        }

        [WebMethod]
        public IList GetOperationList(int opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }

    [Serializable]
    [DelayQuery]
    public class SalePtypeOrderDataSource : XWDbPagerDataSource
    {
        public SalePtypeOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SalePtypeOrderDataSourceHelper helper = new SalePtypeOrderDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");//订货数量
            items.Add("dhtotal");//金额
            items.Add("wcqty");//完成数量
            items.Add("wwcqty");//未完成数量
            items.Add("actualqty");//实际数量
        }
    }
}
