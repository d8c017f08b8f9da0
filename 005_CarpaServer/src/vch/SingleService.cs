/*
 * Login-protected page service whose Initialize only runs the base setup and adds nothing to the
 * context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{ 
    [NeedLogin]
    public class SingleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
