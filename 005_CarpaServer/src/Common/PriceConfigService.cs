/*
 * Copies the current user's price-visibility permissions from Limit into the page context once, at
 * Initialize. It covers five buy prices, ten sale prices, the retail price, the top and low sale
 * prices and the top buy price, each as a boolean the page reads by key.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class PriceConfigService : PageService
    {
        /// <summary>
        /// The sale-price permissions LIMIT_DEFAULT_SALEPRICE1 to 10 are published under the keys
        /// showrecprice1 to 10, so the page names differ from the Limit names.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            base.Context["showbuyprice1"] = Limit.LIMIT_DEFAULT_BUYPRICE1;
            base.Context["showbuyprice2"] = Limit.LIMIT_DEFAULT_BUYPRICE2;
            base.Context["showbuyprice3"] = Limit.LIMIT_DEFAULT_BUYPRICE3;
            base.Context["showbuyprice4"] = Limit.LIMIT_DEFAULT_BUYPRICE4;
            base.Context["showbuyprice5"] = Limit.LIMIT_DEFAULT_BUYPRICE5;
            base.Context["showrecprice1"] = Limit.LIMIT_DEFAULT_SALEPRICE1;
            base.Context["showrecprice2"] = Limit.LIMIT_DEFAULT_SALEPRICE2;
            base.Context["showrecprice3"] = Limit.LIMIT_DEFAULT_SALEPRICE3;
            base.Context["showrecprice4"] = Limit.LIMIT_DEFAULT_SALEPRICE4;
            base.Context["showrecprice5"] = Limit.LIMIT_DEFAULT_SALEPRICE5;
            base.Context["showrecprice6"] = Limit.LIMIT_DEFAULT_SALEPRICE6;
            base.Context["showrecprice7"] = Limit.LIMIT_DEFAULT_SALEPRICE7;
            base.Context["showrecprice8"] = Limit.LIMIT_DEFAULT_SALEPRICE8;
            base.Context["showrecprice9"] = Limit.LIMIT_DEFAULT_SALEPRICE9;
            base.Context["showrecprice10"] = Limit.LIMIT_DEFAULT_SALEPRICE10;
            base.Context["showretailprice"] = Limit.LIMIT_DEFAULT_RETAILPRICE;
            base.Context["showtopsaleprice"] = Limit.LIMIT_DEFAULT_TOPSALEPRICE;
            base.Context["showlowsaleprice"] = Limit.LIMIT_DEFAULT_LOWSALEPRICE;
            base.Context["showtopbuyprice"] = Limit.LIMIT_DEFAULT_TOPBUYPRICE;
        }
    }
}
