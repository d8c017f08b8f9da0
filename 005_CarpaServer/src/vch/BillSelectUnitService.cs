/*
 * A page service that needs no login and adds nothing to the base page setup.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NoNeedLogin]
    public class BillSelectUnitService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
