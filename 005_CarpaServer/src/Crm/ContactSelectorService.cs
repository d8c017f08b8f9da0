/*
 * Prepares the contact selector page by putting a contact data source, built with a fresh default
 * ContactManagementParam, into the page context as "dataSource".
 */
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Crm
{
    /// <summary>
    /// 联系人选择框的业务类。
    /// </summary>
    [NeedLogin()]
    public class ContactSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            ContactManagementParam queryParams = new ContactManagementParam();

            this.Context["dataSource"] = new ContactSelectorDataSource(AppUtils.ConnectionString, queryParams);
        }
    }
}
