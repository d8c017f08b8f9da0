using Galbenia.Windows.Controls;
using System.Windows.Browser;

namespace CarpaClient
{
    /// <summary>
    /// The pieces of CurrChildClass that stop the IM polling (MainAction.iMNoSockUtils) when the
    /// page unloads; they wait here, in the build's pending list, until the IM classes compile.
    /// </summary>
    public partial class CurrChildClass
    {
        /// <summary>
        /// 在Browser中监听页面关闭
        /// </summary>
        public static void AttachPageBeforeUnload()
        {
            // While debugging no close prompt or logout is wired, so a debug session can reload
            // without ending the login.
            if (!BrowserUtils.IsDebugging)
            {
                HtmlPage.Window.AttachEvent("beforeunload", Page_BeforeUnload);
                HtmlPage.Window.AttachEvent("unload", Page_Unload);
            }
        }
        private static void Page_Unload(object sender, HtmlEventArgs e)
        {
            // Stop the timer first so it does not fire while the page is going away.
            if (MainAction.iMNoSockUtils.Timer != null) MainAction.iMNoSockUtils.Timer.Stop();
            if (isClosed)
                Service.Logout(() => { });
            else
                Service.RefreshWindow();
        }
    }
}
