/*
 * Prepares the bill index query page by putting the bill type names and a paged data source, built
 * from the page parameters, into the page context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Test
{
    /// <summary>
    /// BillIndexCxPage1 Service实现.
    /// </summary>
    [NeedLogin]
    public class BillIndexCxPage1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["billTypes"] = AppUtils.GetBillTypeNames();
            Context["BillIndexCxpage1DataSource"] = new BillIndexCxpage1DataSource(PageParams);

        }
    }

}
