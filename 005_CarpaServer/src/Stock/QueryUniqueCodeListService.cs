/*
 * Sets up the unique code query page: the title, the print permission and a data source built from
 * the page parameters go into the page context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 唯一码查询
    /// 
    /// Creation Time :2018-04-27  10:30
    /// </summary>
    public class QueryUniqueCodeListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "唯一码查询";
            Context["enablePrint"] = UserLimit.WYMCX_DY;
            Context["datasource"] = new QueryUniqueCodeListDataSource(this.PageParams);
           
        }
    }
}
