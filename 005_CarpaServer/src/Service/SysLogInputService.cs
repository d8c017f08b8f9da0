/*
 * Passes the page's "index" parameter to the view as its title, using an empty string when it is
 * absent.
 */
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    public class SysLogInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = PageParams.GetValue<string>("index", "");
        }
    }
}
