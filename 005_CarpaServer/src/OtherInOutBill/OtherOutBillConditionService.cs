/*
 * Adds no context or web methods; Initialize only runs the base page setup, and callers must be
 * logged in.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.OtherInOutBill
{
    [NeedLogin]
    public class OtherOutBillConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
