/*
 * Prepares the rule input page: start and end date are both the current date and bill status is 0,
 * stored in Context as obj.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class EmployeeLiftRuleInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();
            obj["startdate"] = AppUtils.GetCruDate();
            obj["enddate"] = AppUtils.GetCruDate();
            obj["billStatus"] = 0;
            Context["obj"] = obj;
        }
    }
}
