/*
 * A page service whose initialization just defers to PageService.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;

namespace Galbenia.XiWa.UI
{
    public class MainMenuConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
