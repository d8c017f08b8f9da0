/*
 * Page service that needs a login and, after base setup, calls CheckSetValue on its page
 * parameters with "notre" and 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class QpVipCardTypeChangeQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PageParams.CheckSetValue("notre", 0);
           
        }
    }
}
