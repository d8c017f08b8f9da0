/*
 * Page service that requires login and adds nothing to base initialization, so its page gets only
 * the context set up by PageService.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using CarpaServer.Common;
using Galbenia.Web.Common;
#region BillGridFindPtypeService
namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BillGridFindPtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
#endregion BillGridFindPtypeService
