/*
 * Operator selector page service that only runs base initialization and is marked as needing no
 * login.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Selector
{
    [NoNeedLogin]
    public class OperatorSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
