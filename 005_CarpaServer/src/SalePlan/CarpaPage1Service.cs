/*
 * Leaves page setup entirely to the base Initialize.
 */
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data.Common;

namespace CarpaServer.SalePlan
{
    public class CarpaPage1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
