/*
 * Reads the "dg" page parameter as an object array and exposes it to the page as GridDataSource.
 */
namespace CarpaServer.WebShop
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    public class ProductAssociateErrorListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["GridDataSource"] = PageParams.GetValue<object[]>("dg");
        }

    }


}
