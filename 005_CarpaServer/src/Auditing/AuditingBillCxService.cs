/*
 * Binds the bill-auditing pager source and the application's bill type list into the page context
 * for the results page.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    [NeedLogin]
    public class AuditingBillCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //绑定表格
            Context["AuditingBillCxDataSource"] = new AuditingBillCxDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }
}
