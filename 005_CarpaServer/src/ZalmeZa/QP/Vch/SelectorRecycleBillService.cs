using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using ZalmeZa.Common;
using System.Data;
using Galbenia.Web.Common;

namespace ZalmeZa.QP.Vch
{
    [NeedLogin]
    public class SelectorRecycleBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string billType = PageParams.GetValue<string>("billType");
            Context["billtype"] = billType;
            Context["startDate"] = AppUtils.CheckMonthProcDate();
            Context["endDate"] = AppUtils.GetCruDate();
        }
    }
}
