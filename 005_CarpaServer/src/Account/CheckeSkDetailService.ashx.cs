/*
 * Prepares a logged-in page by putting a CheckeSkDetailDataSource built from the page parameters
 * into the context. It then fills display values for the employee name, the afullname parameter
 * and the bill type list.
 */
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class CheckeSkDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["CheckeSkDetailDataSource"] = new CheckeSkDetailDataSource(base.PageParams);
            SetContext(base.PageParams);
        }

        public void SetContext(IHashObject PageParams)
        {
            var atypeid=PageParams["atypeid"].ToString();
            if (atypeid == "") atypeid = "00000";
            // The etypeid "00001" gets a fixed label instead of a lookup in the employee table.
            base.Context["efullname"] = PageParams["etypeid"].ToString() == "00001" ? "超级用户" : AppUtils.GetBaseFullName("employee", PageParams["etypeid"].ToString());
            base.Context["afullname"] = PageParams.GetValue<string>("afullname", string.Empty);
            base.Context["billTypes"] = AppUtils.GetBillTypeList();
        }

    }

}
