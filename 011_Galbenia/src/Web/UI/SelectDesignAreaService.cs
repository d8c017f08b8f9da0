/*
 * Page service whose initialization only runs the base PageService setup and adds no context data.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.Web.UI {
    public class SelectDesignAreaService : PageService {
        public override void Initialize() {
            base.Initialize();
        }
    }
}
