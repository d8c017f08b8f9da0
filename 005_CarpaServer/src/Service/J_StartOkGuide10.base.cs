/*
 * Login-only page service whose Initialize adds nothing beyond the base page setup.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service {
    [NeedLogin]
    public class StartOkGuide10Service : PageService {
        public override void Initialize() {
            base.Initialize();
        }
    }
}
