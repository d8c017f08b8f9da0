/*
 * Fills the input form defaults: the start date is the month's first day, the end date is the
 * current date, and the type picker name depends on UserConfig.BtypeAll.
 */
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class CentChangeInputService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["startdate"] = SysData.MothFirstDay;
            base.Context["enddate"] = AppUtils.GetCruDate();
            base.Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }
    }
}
