/*
 * Declares a page service that requires login and whose initialization adds nothing beyond the
 * base PageService setup.
 */
namespace CarpaServer.Vch
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    [NeedLogin]
    public class DraftBillSelectStockService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
