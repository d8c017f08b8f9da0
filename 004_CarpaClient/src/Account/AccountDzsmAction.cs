/*
 * Edits a reconciliation note for one business partner: confirm sends the partner id and the note
 * text to the service and closes the form in the call's completion callback.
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
	public class AccountDzsmAction : PageAction<AccountDzsmForm, AccountDzsmServiceProxy>
	{

        //public_begin_userFunc
		public override void Initialize()
		{
			base.Initialize();
		}
        public void doConfirm(Object sender, EventArgs e)
        {
            // A partner selector with no value is sent as an empty-string id.
            Service.UpdateDz(Form.btypeid.Value == null ? "" : Form.btypeid.Value.ToString(), Form.dzsm.Text,
            () =>
            {
                Form.Close();
            }
            );
        }
        //public_end
		//Constructors
		public AccountDzsmAction(AccountDzsmForm form) : base(form)
		{
		}
		public AccountDzsmAction()
		{
		}
		protected override AccountDzsmForm CreateForm()
		{
			return GamlReader.LoadForm<AccountDzsmForm>("Account/AccountDzsm.gaml");
		}
	}
}
