/*
 * Puts a chart data source, built from the page parameters, into the page context under its class
 * name.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Web;
using Galbenia.XiWa.Script;
using CarpaServer.Stock.PanDian;
namespace CarpaServer.Stock
{
    public class UStockStateCharForPictureService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UStockStateCharForPictureDataSource"] = new UStockStateCharForPictureDataSource(PageParams);
        }

    }
}
