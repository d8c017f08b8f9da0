/*
 * Page service that adds nothing to the base initialization, so the page runs with PageService's
 * default setup only.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using System.Data.Common;
using Galbenia.Web.Ajax;

namespace Galbenia.XiWa.UI
{
    public class SelfDataTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
