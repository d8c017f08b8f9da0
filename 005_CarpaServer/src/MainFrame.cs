/*
 * Sets the boot page's context: the __MAC request parameter (empty when absent), whether a user ID
 * is present, and whether TrayAppUtils reports a manager.
 */
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class MainFrame : Galbenia.Web.Framework.BootLoaderPage
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["__MAC"] = this.RequestParams["__MAC"] ?? "";
            this.Context["hasLogin"] = !string.IsNullOrEmpty(AppUtils.UserInfo.UserID);
            this.Context["loginF5mark"] = Tray.TrayAppUtils.IsManager;
        }
    }
}
