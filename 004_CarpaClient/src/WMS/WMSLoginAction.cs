/*
 * Opens the WMS login in the browser. login asks the service for a URL, and when the asynchronous
 * reply arrives it calls the browser window's open function with that URL and _blank, so the page
 * loads in a new window or tab.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WMS.Proxy;

namespace CarpaClient.WMS {
    /// <summary>
    /// WMSLoginAction
    /// </summary>

    public class WMSLoginAction : PageAction<WMSLoginForm, WMSLoginServiceProxy> {

        public override void Initialize() {
            base.Initialize();
        }

        internal void login(object sender, System.EventArgs e) {
            this.Service.LoginUrl((string url) => {
                System.Windows.Browser.HtmlPage.Window.Invoke("open", url, "_blank");
            });
        }

        public WMSLoginAction(WMSLoginForm form) : base(form) { }

        public WMSLoginAction() { }

        protected override WMSLoginForm CreateForm() {
            return GamlReader.LoadForm<WMSLoginForm>("WMS/WMSLogin.gaml");
        }
    }
}
