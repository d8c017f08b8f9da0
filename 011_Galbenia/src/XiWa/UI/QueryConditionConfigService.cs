/*
 * A page service that currently adds nothing beyond the inherited PageService initialization.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
    public class QueryConditionConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
