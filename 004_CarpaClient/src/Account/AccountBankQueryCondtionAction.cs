/*
 * Query-condition page for bank account reports. On confirm it opens the cash and bank page in an
 * MDI window with the form's values as its parameters, unless the caller passed notre, and then
 * closes with OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;


namespace CarpaClient.Account
{
	public class AccountBankQueryCondtionAction : ReportBasePager<AccountBankQueryCondtionForm, AccountBankQueryCondtionServiceProxy>
    {
        //public_begin_userFunc
		public override void Initialize()
		{
            // inputtype is set before base.Initialize, taken from the input parameter or empty.
            inputtype = PageParams.GetValue<String>("input", "");
			base.Initialize();

            // A SingleSel value of 1 switches the unit selector to the rtstype type name.
            if (PageParams.GetValue<Int32>("SingleSel", 0) == 1)
            {
                Form.StypeName.TypeName = "rtstype";
            }
		}
        public void doConfirm(Object sender, EventArgs e)
        {
            if (!PageParams.ContainsKey("notre"))
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CashBankBaseAction));
                action.PageParams = Form.SaveData();
                action.ExecuteMDI();
            }
            // With saveinput on, the entered conditions are registered as the default scheme
            // before the form closes.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            Form.DoOk();
        }


        //public_end
		//Constructors
		public AccountBankQueryCondtionAction(AccountBankQueryCondtionForm form) : base(form)
		{
		}
		public AccountBankQueryCondtionAction()
		{
		}
		protected override AccountBankQueryCondtionForm CreateForm()
		{
			return GamlReader.LoadForm<AccountBankQueryCondtionForm>("Account/AccountBankQueryCondtion.gaml");
		}
	}
}
