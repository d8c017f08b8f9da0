/*
 * Serves the help page with the base initialization only and no page data.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;

    public class HelpDocService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
