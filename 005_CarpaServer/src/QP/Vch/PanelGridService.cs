/*
 * Login-exempt page service whose setup only runs the base page initialization.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Vch
{
    [NoNeedLogin]
    public class PanelGridService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
