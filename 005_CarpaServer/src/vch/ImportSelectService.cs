/*
 * Runs only the base PageService setup and adds no values to Context.
 */
using Galbenia.Web.Ajax;
using CarpaServer.DbPage;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public class ImportSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
