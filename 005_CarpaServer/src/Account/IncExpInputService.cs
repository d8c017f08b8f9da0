/*
 * Gives the page a starting filter object. Its date range runs from SysData.MothFirstDay to
 * AppUtils.GetCruDate, and the page's type parameter is passed through unchanged.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class IncExpInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = AppUtils.GetCruDate();
            obj["type"] = PageParams["type"];
            this.Context["obj"] = obj;
        }
    }

}
