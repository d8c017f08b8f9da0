/*
 * Prepares the supplier supply statistics list page. It exposes the page parameters, creates the
 * data source and sets the print permission. It supplies **** as ReplaceText or ShowRetail when
 * GYSGHTJ_CBCK or SJQX_LSJ is off.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;
using CarpaServer.vch;
using Galbenia.Common;

namespace CarpaServer.Buy
{
    public class StockAnalyseForProviderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = ("供应商供货统计--列表");
            base.Context["obj"] = (base.PageParams);
            
            base.Context["StockAnalyseForProviderListDataSource"] = new StockAnalyseForProviderListDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.GYSGHTJ_DY;
            base.Context["ReplaceText"] = UserLimit.GYSGHTJ_CBCK ? "" : "****";
            base.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            // Opid2 and Opid3 use operation codes 34 and 6 in the current branch, the same as on
            // the goods detail page.
            base.Context["Opid2"] = VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            base.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
        }
    }
}
