// Written after its twin SelneFen.Other.EShop.EshopRegisterBindAction (the binding, shared through EshopRegisterBindActionBase), WdShopBindAction (relogin: the account cleared on the form and on the server), ShopExchangeLoginAction (register page, set-password address, the ShopExchange login service's context), EshopRegisterAction (the next wizard step) and EshopRegisterBindForm of ShopExchange.
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using SelneFen.Other.EShop;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// Binding of the shop account (ShopExchange/EshopRegisterBind.gaml, also step 1 of the shop
    /// navigation): shows the bound company, binds through PorductRegister, opens the register and
    /// set-password pages, and clears the binding to bind another account.
    /// </summary>
    public class EshopRegisterBindAction : EshopRegisterBindActionBase<EshopRegisterBindForm>
    {
        public EshopRegisterBindAction(EshopRegisterBindForm form)
            : base(form)
        {
        }

        public EshopRegisterBindAction()
        {
        }

        protected override EshopRegisterBindForm CreateForm()
        {
            return GamlReader.LoadForm<EshopRegisterBindForm>("ShopExchange/EshopRegisterBind.gaml");
        }

        // The server reads the binding as "companyname" and "password".
        protected override string CompanyNameText
        {
            get { return Form.SaveData(true).GetValue<string>("companyname", string.Empty); }
        }

        protected override string PassWordText
        {
            get { return Form.SaveData(true).GetValue<string>("password", string.Empty); }
        }

        /// <summary>
        /// Shows the company and password that the server holds for the present binding.
        /// </summary>
        internal void Loaded(object sender, EventArgs e)
        {
            Form.DataController.Set("companyname", ServerContext.GetValue<string>("companyname", string.Empty));
            Form.DataController.Set("password", ServerContext.GetValue<string>("password", string.Empty));
        }

        /// <summary>
        /// Opens the registration of a new shop account.
        /// </summary>
        internal void doRegister(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopRegisterAction), new object[0]);
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the page where the account's password is set anew.
        /// </summary>
        internal void doFindPassword(object sender, EventArgs e)
        {
            HtmlPage.Window.Invoke("open", ((object)ServerContext["setpwdurl"]).ToString(), "_blank");
        }

        /// <summary>
        /// 重新登录: the account is cleared on the form and on the server, so another one can be bound.
        /// </summary>
        internal void relogin(object sender, EventArgs e)
        {
            Form.DataController.Set("companyname", string.Empty);
            Form.DataController.Set("password", string.Empty);
            Service.ClearAccountInfo();
        }

        /// <summary>
        /// Inside the shop navigation a successful binding moves on to the next step; elsewhere the
        /// page closes.
        /// </summary>
        protected override void Registered()
        {
            if (PageParams.ContainsKey("isnavigation") && PageParams.GetValue<bool>("isnavigation"))
            {
                EshopNavigationAction action = Form.ParentForm.Action as EshopNavigationAction;
                if (action != null)
                {
                    action.NextStep(1);
                }
                return;
            }
            base.Registered();
        }
    }
}
