/*
 * A page service that adds nothing to the initialization it inherits from PageService.
 */
using Galbenia.Web.Script.UI;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;

namespace Galbenia.Web.UI
{
    public class ColumnCaptionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
