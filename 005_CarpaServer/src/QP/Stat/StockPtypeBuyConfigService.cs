/*
 * Login-only page service with no behaviour beyond the base page initialisation.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat
{
    #region 服务器端代码

    [NeedLogin]
    public class StockPtypeBuyConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

    #endregion 服务器端代码

}
