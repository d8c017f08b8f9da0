/*
 * Fills the page Context for this stock query page with a title, an end-date label, a data source
 * built from PageParams, and print, alert-setting and cost-masking options taken from UserLimit
 * flags.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockOverStockService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "积压商品查询";
            Context["EndDate"] = "截止日期：" + AppUtils.GetCruDate();
            Context["StockOverStockDataSource"] = new StockOverStockDataSource(PageParams);
            Context["enableBaojingSet"] = UserLimit.SPSXXBJSZ;
            Context["enablePrint"] = UserLimit.JYSPCX_DY;
            Context["ReplaceText"] = UserLimit.JYSPCX_CBCK ? "" : "****";//成本
        }
    }
}
