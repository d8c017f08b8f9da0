/*
 * A page service that needs no login and adds nothing beyond the base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Vch
{
    /// <summary>
    /// 维修结算【客户选择器】
    /// </summary>
    [NoNeedLogin]   
    public class SelectorWaitBalanceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
