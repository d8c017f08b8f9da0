/*
 * Page service that requires login and only runs the base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BillSerialDisplayService : PageService
    {
        public override void Initialize() 
        {
            base.Initialize();
        }
    }
}
