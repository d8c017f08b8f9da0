/*
 * Page service that only runs the base initialization and adds nothing to the context.
 */
using Galbenia.Web.Ajax;
namespace CarpaServer.PriceSet
{
    public class PriceTypeSelService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
