/*
 * Requires login and adds nothing beyond the base page initialization.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class ListTemplateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
