/*
 * Sets up the report page by placing an ExpAllDataSource, built from the page parameters, into the
 * context under that same name.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using System.Web;
using System.Web.UI;
namespace CarpaServer.Account
{
    /// <summary>
    /// 费用分摊报告单的一些查询方法.
    /// </summary>
    [NeedLogin]
    public class Js_ExpAllocateReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["ExpAllDataSource"] = new ExpAllDataSource(PageParams);
        }
    }
}
