/*
 * Filter page service that requires a logged-in user and adds nothing to the base initialization.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;


namespace CarpaServer.Serial
{
    [Galbenia.Web.Script.NeedLogin]
    public class LendSerialDealFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
