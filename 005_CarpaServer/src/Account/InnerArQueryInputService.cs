/*
 * Page service that runs only base initialization and, per its attribute, needs no login.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NoNeedLogin]
    public class InnerArQueryInputService :PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        
    }
}
