/*
 * Login-guarded page service for the stock alert settings page; its initialization adds nothing to
 * the base PageService setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 库存预警设置。
    /// </summary>
    [NeedLoginAttribute]
    public class StockAlermInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            

        }
    }
}
