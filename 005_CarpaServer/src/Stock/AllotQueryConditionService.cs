/*
 * Login-required page service that only performs base PageService initialization, adding no
 * context values or web methods.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Repair;
using CarpaServer.Common;
using CarpaServer.Service;
using CarpaServer.Vch;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class AllotQueryConditionService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();
        }
    }
}
