/*
 * Prepares a report page whose only added context entry is an empty HashObject under "obj".
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Buy
{
    [NeedLogin]
    public class J_BuyReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject header = new HashObject();
            this.Context["obj"] = header;
        }
    }
}
