/*
 * Sets the input form defaults. A single BtypeAll reading picks both the unit label (往来单位 or 供货商)
 * and the matching type picker name, so the two always agree.
 */
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class ApInvoiceReportInputService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            bool btypeAll = UserConfig.BtypeAll;
            base.Context["startdate"] = AppUtils.CheckMonthProcDate();
            base.Context["enddate"] = AppUtils.GetCruDate();
            base.Context["btypename"] = btypeAll ? "往来单位" : "供货商";
            base.Context["typename"] = btypeAll ? "rsbtype" : "rsgtype";
        }
    }
}
