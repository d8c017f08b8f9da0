/*
 * Page service for the repair items filter page. It carries NoNeedLogin in place of NeedLogin and
 * runs only the base initialization.
 */
using Galbenia.Web.Ajax;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NoNeedLogin]
    public class RepairItemsFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
