/*
 * Sets three visibility flags from the ntype page parameter: showsx for "2", showxx for "3", and
 * showaa for either value, but only when Limit.LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET is true.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockAlermConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["showsx"] = this.PageParams["ntype"].ToString() == "2";//上限显示
            this.Context["showxx"] = this.PageParams["ntype"].ToString() == "3";//下限显示
            this.Context["showaa"] = (this.PageParams["ntype"].ToString() == "3" || this.PageParams["ntype"].ToString() == "2") && Limit.LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET;
        }
    }
}
