/*
 * Login-required page service whose Initialize only runs the base setup and adds nothing to
 * Context.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using System.Web.UI;
using Galbenia.Web.Ajax;

namespace CarpaServer.Auditing
{
    [NeedLogin]
    public class AuditingUtilsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

}
