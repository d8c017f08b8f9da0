/*
 * An input page service that, after the base setup, makes sure the notre page parameter is
 * present, defaulting it to 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class GoodsSaletypeAnalysis_InputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue("notre", 0);
        }

    }
}
