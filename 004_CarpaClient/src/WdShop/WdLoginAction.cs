/*
 * Asks the service for a login URL and opens it in a new browser window.
 */
using System;
using System.Windows;
using CarpaClient.WdShop;
using CarpaServer.WdShop.Proxy;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using CarpaServer;
using System.Windows.Browser;

namespace CarpaClient.WdShop
{
    public class WdLoginAction : PageAction<WdLoginForm, WdLoginServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void login(object sender, EventArgs e) {
            this.Service.loginUrl(delegate(string url) 
            {
                // Calls the browser's window.open with target "_blank" once the URL arrives
                // asynchronously.
                HtmlPage.Window.Invoke("open", url, "_blank");
            });
        }

        public WdLoginAction(WdLoginForm form) : base(form) { }

        public WdLoginAction() { }

        protected override WdLoginForm CreateForm()
        {
            return GamlReader.LoadForm<WdLoginForm>("WdShop/WdLogin.gaml");
        }
    }
}
