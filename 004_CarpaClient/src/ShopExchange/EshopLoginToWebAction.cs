/*
 * Handles one page of a multi-step shop setup wizard hosted by a parent navigation action. login
 * asks the server for a login URL and opens it in a new browser window. doPre and doNext move the
 * parent wizard to step 1 or step 3; if the parent form's action is not an EshopNavigationAction,
 * they do nothing.
 */
using System;


using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;

using CarpaServer.ShopExchange.Proxy;
using System.Windows.Browser;


namespace CarpaClient.ShopExchange
{
    public class EshopLoginToWebAction :
        PageAction<EshopLoginToWebForm, EshopLoginToWebServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void login(object sender, EventArgs e)
        {
            EshopVersionServiceProxy proxy = new EshopVersionServiceProxy();
            // The URL arrives in a callback, and the browser window is opened only once the server
            // has replied.
            proxy.loginUrl((url) =>
            {
                HtmlPage.Window.Invoke("open", url, "_blank");
            });
        }

        internal void doPre(object sender, EventArgs e)
        {
            EshopNavigationAction nva = Form.ParentForm.Action as EshopNavigationAction;
            if (nva != null)
            {
                // Going back from this page lands on Step1.
                nva.NextStep(ENavigationStep.Step1);
            }
        }
        internal void doNext(object sender, EventArgs e)
        {
            EshopNavigationAction nva = Form.ParentForm.Action as EshopNavigationAction;
            if (nva != null)
            {
                // Going forward from this page lands on Step3.
                nva.NextStep(ENavigationStep.Step3);
            }
        }

        #region .ctor

        public EshopLoginToWebAction(EshopLoginToWebForm form) : base(form) { }
        public EshopLoginToWebAction() : base() { }
        protected override EshopLoginToWebForm CreateForm()
        {
            return GamlReader.LoadForm<EshopLoginToWebForm>("ShopExchange/EshopLoginToWeb.gaml");
        }

        #endregion
    }
}
