/*
 * Prepares header defaults for an input page: the list from AppUtils.GetBtypeAll("cg"), start and
 * end dates, and a type name chosen by UserConfig.BtypeAll.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxsxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject obj = new HashObject();
            obj["bTypeLx"] = AppUtils.GetBtypeAll("cg");
            obj["startdate"] = AppUtils.CheckMonthProcDate();
            obj["enddate"] = AppUtils.GetCruDate();

            Context["headObj"] = obj;

            Context["typename"] = UserConfig.BtypeAll ? "rmbtype": "rmgtype"; 
        }
    }
}
