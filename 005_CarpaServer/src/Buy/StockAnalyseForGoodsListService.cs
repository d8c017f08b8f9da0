/*
 * Prepares the per-product purchase analysis list page. It sets the title, assist types, raw
 * parameters, the delay-queried data source, the print flag, the masking text, and operation infos
 * for codes 34 and 6 in the user's branch.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;


namespace CarpaServer.Buy
{
    public class StockAnalyseForGoodsListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品采购分析--列表";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["obj"] = PageParams;
            Context["StockAnalyseForGoodsListDataSource"] = new StockAnalyseForGoodsListDataSource(PageParams);
            Context["enablePrint"] = UserLimit.SPCGFX_DY;
            // Users without UserLimit.SPCGFX_CBCK get '****' as the replacement text, and all
            // others get an empty string.
            Context["ReplaceText"] = (UserLimit.SPCGFX_CBCK) ? "" : "****";
            Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);  
        }
    }
}
