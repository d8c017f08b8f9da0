/*
 * Page service that needs no login; its Initialize only runs the base PageService setup.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    [NoNeedLogin]
    public class CheckeSkLineService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
           
        }


     

    }
}
