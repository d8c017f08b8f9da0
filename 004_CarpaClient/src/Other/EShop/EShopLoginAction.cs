/*
 * Handles the buttons of the online-shop login page. Register and login each open a further page
 * as a modal dialog: the register page and the register-bind page. Payment and password-setting
 * open a new browser window through script evaluated on the hosting HTML page. The password URL
 * carries the service's appkey() result as a query parameter.
 */
using CarpaServer.Other.EShop.Proxy;
using SelneFen.Other.EShop;
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using System.Windows;
using System.Windows.Browser;

namespace CarpaClient.Other.EShop
{
    public class EShopLoginAction : PageAction<EShopLoginForm, EShopLoginServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void register(object sender, EventArgs e)
        {
            EshopRegisterAction action = new EshopRegisterAction();
            action.ExecuteModal();           
        }
        public void payment(object sender, EventArgs e)
        {
            // Runs window.open in the host page through HtmlPage.Window.Eval, so the page opens in
            // a new browser tab or window and not inside the application.
            HtmlPage.Window.Eval("window.open('http://eshop.example/Payment.gspx','_blank')");
        }
        public void setpwd(object sender, EventArgs e)
        {
            // The appkey value is inserted into the URL unencoded by string.Format before the
            // script is evaluated.
            HtmlPage.Window.Eval(string.Format("window.open('http://eshop.example/Password.gspx?appkey={0}','_blank')", Service.appkey()));
        }
        public void login(object sender, EventArgs e)
        {
            // The login button opens the register-bind page, not a separate login form.
            PageAction action = new EshopRegisterBindAction();
            action.ExecuteModal();
        }

        #region 构造
        public EShopLoginAction(EShopLoginForm form)
            : base(form)
        { }
        public EShopLoginAction()
        { }
        protected override EShopLoginForm CreateForm()
        {
            return GamlReader.LoadForm<EShopLoginForm>("Other/EShop/EShopLogin.gaml");
        }
        #endregion
    }
}
