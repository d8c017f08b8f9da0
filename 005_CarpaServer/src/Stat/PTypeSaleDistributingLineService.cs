/*
 * Serves the product sale distribution line report page by putting a QueryPTypeSaleLinePagerSource
 * built from the page parameters into the context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using System.Data.SqlClient;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class PTypeSaleDistributingLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["saleDisLineDataSource"] = new QueryPTypeSaleLinePagerSource(PageParams);
        }
    }
}
