/*
 * Initializes the page, then puts a data source built from the page parameters into Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UMonthCharService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UMonthCharDataSource"] = new UMonthCharDataSource(PageParams);
        }
    }
}
