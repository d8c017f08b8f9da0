/*
 * Backs a barcode selector page by giving it a ProductAssociateDataSource built from the page
 * parameters.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.WebShop
{
    public class PtypeBarCodeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["GridDataSource"] = new ProductAssociateDataSource(PageParams);
        }
    }
}
