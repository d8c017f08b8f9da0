/*
 * Sets up a login-protected page whose date range runs from the month's first day to the current
 * date. It also puts the value 3 and a label for the counterparty field into the context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Serial
{
    [NeedLogin]
    public class SerialDealInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = SysData.MothFirstDay;
            Context["enddate"] = AppUtils.GetCruDate();
            int btypeall = 1;
            string btypename = "客户名称：";
            btypeall = 3;
            btypename = "往来单位：";
            Context["btypeall"] = btypeall;
            Context["btypename"] = btypename;
        }
    }
}
