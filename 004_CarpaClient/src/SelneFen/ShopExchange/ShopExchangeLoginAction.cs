/*
 * Drives the shop-user login form loaded from ShopExchange/ShopExchangeLogin.gaml. Two of its
 * handlers open a register page action or a register-and-bind page action modally and then close
 * this form. The other two open a server-supplied URL in a new browser window.
 */
using SelneFen.Other.EShop;
using System;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Start;
using SelneFen.Common;
using Galbenia.Windows;
using Galbenia.Web;
using Carpa.Collections;
using System.Json;
using CarpaServer;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Browser;
using CarpaClient.ShopExchange;
namespace SelneFen.ShopExchange
{
    /// <summary>
    /// 描 述：商城用户登陆POS系统动作类
    /// </summary>
    public class ShopExchangeLoginAction : PageAction<ShopExchangeLoginForm, CarpaServer.ShopExchange.Proxy.ShopExchangeLoginServiceProxy>
    {
        public ShopExchangeLoginAction(ShopExchangeLoginForm form)
            : base(form)
        {
        }

        public ShopExchangeLoginAction()
        {
        }

        protected override ShopExchangeLoginForm CreateForm()
        {
            return GamlReader.LoadForm<ShopExchangeLoginForm>("ShopExchange/ShopExchangeLogin.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void register(object sender, EventArgs e)
        {
            // The register action is created through the plug-in object factory with no
            // constructor arguments, and this login form is closed right after ExecuteModal is
            // called.
            PageAction ch = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(EshopRegisterAction), new object[0]);
            ch.ExecuteModal();
            base.Form.Close();
        }

        public void payment(object sender, EventArgs e)
        {
            // The URL comes from the "registerurl" entry of ServerContext and is passed to the
            // browser's window.open with the "_blank" target.
            HtmlPage.Window.Invoke("open", ((object)ServerContext["registerurl"]).ToString(), "_blank");
        }

        public void setpwd(object sender, EventArgs e)
        {
            HtmlPage.Window.Invoke("open", ((object)ServerContext["setpwdurl"]).ToString(), "_blank");
        }

        public void login(object sender, EventArgs e)
        {
            // Same flow as register, except the modal page is the bind action for an existing shop
            // account.
            PageAction ch = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(SelneFen.Other.EShop.EshopRegisterBindAction), new object[0]);
            ch.ExecuteModal();
            base.Form.Close();
        }

    }
}
