/*
 * Fills the page context with the query parameters, a BuyPtypeOrderDetailDataSource built from
 * them, UserLimit flags for printing and linking, a "****" mask unless UserLimit.SPCGDHTJ_CBCK is
 * set, and operation infos for the user's branch.
 */
using Galbenia.Web.Ajax;

namespace CarpaServer.Buy
{
    public class BuyPtypeOrderDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["info"] = this.PageParams; //查询条件
            this.Context["BuyPtypeOrderDetailDataSource"] = new BuyPtypeOrderDetailDataSource(this.PageParams);
            this.Context["enablePrint"] = UserLimit.SPCGDHTJ_DY;//打印权限
            this.Context["ReplaceText"] = UserLimit.SPCGDHTJ_CBCK ? "" : "****";
            this.Context["enableLinkPage"] = UserLimit.GYSCGDHTJ;
            this.Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
        }
    }
}
