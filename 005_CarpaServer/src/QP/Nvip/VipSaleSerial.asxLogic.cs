/*
 * Page service whose initialization only runs the base page setup and adds nothing to Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public partial class VipSaleSerialService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }
    }
}
