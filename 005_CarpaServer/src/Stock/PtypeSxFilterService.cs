/*
 * Login-guarded page service for the product attribute page; after the base setup it tells the
 * page whether the product name is V3.
 */
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    /// <summary>
    ///商品属性
    /// </summary>
    [NeedLoginAttribute]
    public class PtypeSxFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["isV3"] = AppUtils.productName == "V3";
        }
    }
}
