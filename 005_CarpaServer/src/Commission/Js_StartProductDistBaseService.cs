/*
 * Prepares a page that lists initial distribution stock by placing an IniDistStockDataSource,
 * built from the page parameters, in the context.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax; 


namespace CarpaServer.Commission
{
    [NeedLogin]
    public class Js_StartProductDistBaseService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["DataSource"] = new IniDistStockDataSource(this.PageParams);
        }

    }
}
