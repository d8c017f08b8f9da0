/*
 * Page service that only performs the base PageService initialization and adds nothing to the page
 * context.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.UI {
    public class AddStaticAreaFieldService : PageService {
        public override void Initialize() {
            base.Initialize();
        }
    }
}
