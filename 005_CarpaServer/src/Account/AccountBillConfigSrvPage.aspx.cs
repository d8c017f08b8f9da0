/*
 * Page service for the account book query configuration screen. After the base setup, it only
 * tells the page whether the V3/A8 options apply.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    /// <summary>
    /// 账簿查询配置界面的后台服务类
    /// </summary>
    [NeedLogin]
    public class AccountBillConfigService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // True only when the product name is exactly "V3" or "A8".
            Context["showV3"] = AppUtils.productName == "V3" || AppUtils.productName == "A8";
        }
    }
}
