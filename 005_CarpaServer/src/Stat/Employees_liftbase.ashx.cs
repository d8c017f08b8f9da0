/*
 * Prepares the employee lift report page: the formatted date range, the paged data source, the
 * user's row count setting, a masked cost label when cost viewing is not permitted, and billType
 * echoed back in obj.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class EmployeeLiftBaseService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            HashObject obj = new HashObject();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            // Built before billType is read below; its constructor passes PageParams to
            // setDefaultValue for billType.
            Context["EmpLiftDataSource"] = new EmpLiftDataSource(PageParams);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["passWordText"] = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
            obj["billType"] = PageParams["billType"].ToString();
            Context["obj"] = obj;
        }
    }
}
