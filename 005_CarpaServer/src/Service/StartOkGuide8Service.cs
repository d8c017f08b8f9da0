/*
 * Page service for the product setup wizard step; it sets one Context flag that depends on the
 * product and its version.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using CarpaServer.Common;
using CarpaServer.Stock;

namespace CarpaServer.Service
{
    /// <summary>
    ///   启用向导第8步 ，商品初始化
    /// </summary>
    [NeedLogin]
    public class StartOkGuide8Service : PageService
    {
        /// <summary>
        /// 说明  初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // True only when productName is "QP" and QPVer is anything other than "2".
            Context["isnot2s"] = (AppUtils.productName == "QP" && AppUtils.QPVer != "2"); //专卖4.0版去掉2S商品启用
        }

    }
}
