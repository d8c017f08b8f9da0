/*
 * Configures a generic query page that runs Gp_MultiStockDisByP23 through the
 * StockDistributeDataSource pager, summing qty and total. Query parameters come from the current
 * operator and the page parameters. Column visibility comes from the operator's rights for
 * stockDistributing.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Stock
# region StockDistributeService
{
	///<summary>
    /// 物料分布表
	///</summary>
    [Galbenia.Web.Script.NeedLogin]
    public class StockDistributeService : Galbenia.Web.Ajax.XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.PagerDataSourceName = "StockDistributeDataSource";
            base.ProcedureName = "Gp_MultiStockDisByP23";
            base.SummaryFields = "qty, total";
            QueryParams["OperatorId"]   = UserInfo.UserID;
            QueryParams["ntype"]        = PageParams["flag"];
            QueryParams["parid"]        = PageParams["typeid"];
            QueryParams["EndDatePoint"] = PageParams["startdate"];
            // KTypeID falls back to "00000" only when the key is absent; the other parameters are
            // copied as given.
            QueryParams["KTypeID"]      = PageParams.ContainsKey("ktypeid") ? PageParams["ktypeid"] : "00000";
            QueryParams["STypeID"]      = PageParams["stypeid"];
            // Without the cost-price right, the page receives "****" as its mask text; with the
            // right, it receives an empty string.
            Context["showCostPrice"]    = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            Context["showGroup"] = AppUtils.productName == "QP";
            
            OperatorBillAuthority ma = new OperatorBillAuthority(UserInfo.UserID, "stockDistributing");

            // dwgx also requires UserConfig.IfUsePUnitRate.
            Context["dwgxVisible"]   = ma.CanShow("dwgx") && UserConfig.IfUsePUnitRate;
            Context["qtyVisible"]    = ma.CanShow("qty");
            Context["fzslVisible"]    = ma.CanShow("fzsl");
            Context["priceVisible"]  = ma.CanShow("price");
            Context["totalVisible"]  = ma.CanShow("total");
        }
    }
}
# endregion
