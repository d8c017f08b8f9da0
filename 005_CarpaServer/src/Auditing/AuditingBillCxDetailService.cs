/*
 * Builds the bill detail page's context from a data source made from the page parameters and the
 * bill type list from AppUtils.
 */
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Web;

namespace CarpaServer.Auditing
{
    [NeedLogin]
    public class AuditingBillCxDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["AuditingBillCxDetailDataSource"] = new AuditingBillCxDetailDataSource(this.PageParams);
            this.Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }
}
