/*
 * A page service with no web methods of its own; Initialize only runs the base setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI
{
    public class DateCaptionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
