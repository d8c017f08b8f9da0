/*
 * Prepares the goods purchase analysis detail page. It exposes the assist type list and the raw
 * page parameters, creates the data source, and sets the print permission. It also sets
 * ReplaceText to **** when SPCGFX_CBCK is off, and to an empty string otherwise.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;
using CarpaServer.vch;

namespace CarpaServer.Buy
{
    public class StockAnalyseForGoodsDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = ("商品采购分析--明细");
            base.Context["AssisttypeList"] = AppUtils.GetAssisttype();            
            base.Context["obj"] = (base.PageParams);
            
            base.Context["StockAnalyseForGoodsDetailDataSource"] = new StockAnalyseForGoodsDetailDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.SPCGFX_DY;
            base.Context["ReplaceText"] = UserLimit.SPCGFX_CBCK ? "" : "****";

            // Operation info for codes 34 and 6 in the user's branch goes under the same key names
            // the data source reads from its page parameters.
            base.Context["Opid2"] = VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            base.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
        }
    }
}
