/*
 * Login-protected page service for entering VIP card invalidation; it performs only the base
 * initialization.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Nvip
{
    // vip会员卡失效性录入
    [NeedLogin]
    public class VipDisappearInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
