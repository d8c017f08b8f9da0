/*
 * Only runs the base page initialization; it adds nothing to the page context and exposes no web
 * methods.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using System.Web.SessionState;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class PTypeBzqInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
