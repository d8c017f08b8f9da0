/*
 * Login-gated input page for tool queries; initialization runs only the base setup and puts
 * nothing into the context.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.UI;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Repair
{
    [NeedLogin()]
    public class ToolsQueryInputService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }
    }
}
