/*
 * Builds the page context for a price-info filter page. It sets flags from the product name and
 * the cost-price permission, and builds a comma-separated list of selectable price columns in the
 * form key=label. Each entry is added only when the operator's matching Limit permission is true.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceInfo
{
    [NeedLogin]
    public class PmPriceInfoFilterInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["ISV3"] = AppUtils.productName == "V#";
            Context["title"] = AppUtils.productName == "QP" ? "商品" : "商品";
            Context["sEnable"] = Limit.LIMIT_CHECKCOSTPRICE ? true : false;
            // Key 0 is the unselected choice. Every later entry starts with a comma, so the string
            // stays a valid list for any subset of permissions. For example, with only sale price
            // 1 and retail price allowed, the result is the placeholder, then ",presaleprice1=…",
            // then ",retailprice=…".
            string pricelist = "0=请选择价格=";
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE1 ? ",presaleprice1=预设售价1" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE2 ? ",presaleprice2=预设售价2" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE3 ? ",presaleprice3=预设售价3" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE4 ? ",presaleprice4=预设售价4" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE5 ? ",presaleprice5=预设售价5" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE6 ? ",presaleprice6=预设售价6" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE7 ? ",presaleprice7=预设售价7" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE8 ? ",presaleprice8=预设售价8" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE9 ? ",presaleprice9=预设售价9" : "");
            pricelist += (Limit.LIMIT_DEFAULT_SALEPRICE10 ? ",presaleprice10=预设售价10" : "");
            pricelist += (Limit.LIMIT_DEFAULT_BUYPRICE1 ? ",prebuyprice1=预设进价1" : "");
            pricelist += (Limit.LIMIT_DEFAULT_BUYPRICE2 ? ",prebuyprice2=预设进价2" : "");
            pricelist += (Limit.LIMIT_DEFAULT_BUYPRICE3 ? ",prebuyprice3=预设进价3" : "");
            pricelist += (Limit.LIMIT_DEFAULT_BUYPRICE4 ? ",prebuyprice4=预设进价4" : "");
            pricelist += (Limit.LIMIT_DEFAULT_BUYPRICE5 ? ",prebuyprice5=预设进价5" : "");
            pricelist += (Limit.LIMIT_DEFAULT_TOPBUYPRICE ? ",topbuyprice=最高进价" : "");
            // The latest purchase price is offered only when SysData.IfSType is false and the
            // cost-price permission is granted.
            if (!SysData.IfSType)
                pricelist += (Limit.LIMIT_CHECKCOSTPRICE ? ",recprice=最近进价" : "");
            pricelist += (Limit.LIMIT_DEFAULT_RETAILPRICE ? ",retailprice=零售价" : "");
            pricelist += (Limit.LIMIT_DEFAULT_TOPSALEPRICE ? ",topsaleprice=最高售价" : "");
            pricelist += (Limit.LIMIT_DEFAULT_LOWSALEPRICE ? ",lowsaleprice=最低售价" : "");
            Context["pricelist"] = pricelist;
        }
    }
}
