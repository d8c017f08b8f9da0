/*
 * Page service marked NeedLogin that adds nothing to the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin()]
    public class InsuranceExpireInputService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();

        }
    }
}
