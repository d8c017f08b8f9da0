using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using ZalmeZa.Common;
using ZalmeZa.Vch;
using Galbenia.XiWa.Script;

namespace ZalmeZa.QP.Stat
{
    [NeedLogin]
    public class StockPtypeAnsiInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = SysData.MothFirstDay;
            Context["enddate"] = AppUtils.GetCruDate();
        }
    }
}
