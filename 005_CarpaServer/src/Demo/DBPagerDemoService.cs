/*
 * Demo page that puts a stored-procedure pager data source, built from the page parameters, into
 * the context.
 */
namespace CarpaServer.Demo
{
    using Galbenia.Web.Ajax;

    public class DBPagerDemoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["dataSource"] = new DBPagerDemoServiceDatasource(base.PageParams);
        }
    }
}
