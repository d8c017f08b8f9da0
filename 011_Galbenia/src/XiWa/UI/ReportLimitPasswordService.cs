/*
 * Page service that only runs the base initialization and declares no web methods of its own.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Logging;
using Galbenia.Web.Ajax;

namespace Galbenia.XiWa.UI
{
    public class ReportLimitPasswordService : PageService
    {
        public override void Initialize()
        {
            base.Initialize ();
        }
    }
}
