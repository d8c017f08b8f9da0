/*
 * Page service for the on-bill trial balance page; it requires login, and Initialize adds nothing
 * beyond the base setup.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Vch;
using CarpaServer.Common;
using Galbenia.Web.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_OnBillTryBalanceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
