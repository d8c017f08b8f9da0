/*
 * Prepares the incomplete sale-order query page: notre is passed to CheckSetValue with 0, sale
 * audit visibility is exposed, and the type name column depends on BtypeAll.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleOrderNotCompleteQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue("notre", 0);

            Context["auditVisible"] = VchFunctionUtils.getVisible("sale");
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }
    }
}
