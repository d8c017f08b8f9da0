/*
 * Page service that copies the data and inout page parameters into its context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch.AlarmOrTips
{
    [NeedLogin]
    public class AlarmStockLimitationService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["data"] = PageParams["data"];
            Context["inout"] = PageParams["inout"];
        }
    }
}
