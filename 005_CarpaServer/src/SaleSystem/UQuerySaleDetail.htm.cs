/*
 * Sets up the sales detail page with default dates and branch, the operation type and operation
 * lists, a preselected operation, and flags for masked text and printing. GetOperationList lets
 * the client reload the operations for a chosen type and branch.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    public class UQuerySaleDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            info["ctypeid"] = ((bool)AppUtils.UserInfo.IsJmOperator) ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = ((bool)AppUtils.UserInfo.IsJmOperator) ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // An empty operation type loads the operations for the default branch. When at least
            // one comes back, the first one's opid becomes the default.
            System.Collections.IList opList = SalePageHelper.GetOperationListByOp("", info["ctypeid"].ToString());
            this.Context["ddlOpSource"] = opList;
            if (opList != null && opList.Count >= 1) {
                info["opid"] = ((HashObject)opList[0]).GetValue<string>("opid");
            }
            this.Context["info"] = info;
            this.Context["UQuerySaleDetailPagerSource"] = new UQuerySaleDetailDataSource(base.PageParams);
            // Users without SPXSMXB_CBCK get "****" as the replacement text, and others get an
            // empty string.
            this.Context["ReplaceText"] = UserLimit.SPXSMXB_CBCK ? "" : "****";
            this.Context["enablePrint"] = UserLimit.SPXSMXB_DY;
        }

        [WebMethod]
        public System.Collections.IList GetOperationList(string opType, string branchId) 
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }
}
