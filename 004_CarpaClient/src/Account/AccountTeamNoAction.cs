/*
 * Asks for a team number and a bill option, hands both back to the caller through FormParams, then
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
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Account
{
	public class AccountTeamNoAction : PageAction<AccountTeamNoForm, AccountTeamNoServiceProxy>
	{

        //public_begin_userFunc
		public override void Initialize()
		{
			base.Initialize();
		}
        public void doConfirm(Object sender, EventArgs e)
        {
            // The team number is only read and required while its field is visible; when the field
            // is hidden, 0 is returned.
            int teamno = 0;
            if (Form.teamno.IsVisible)
            {
                if (Form.teamno.Value == null)
                {
                    // An empty visible field stops here with a message, and the form stays open.
                    MessageBox.Show("组号不能为空！");
                    return;
                }
                teamno = Convert.ToInt32(Form.teamno.Value);
            }
            // value is 1 when the bill box is checked, else 0.
            int value = 0;
            if (Form.bill.IsChecked)
                value = 1;
            Form.FormParams["value"] = value;
            Form.FormParams["teamno"] = teamno;
            Form.DoOk();
        }

        //public_end
		//Constructors
		public AccountTeamNoAction(AccountTeamNoForm form) : base(form)
		{
		}
		public AccountTeamNoAction()
		{
		}
		protected override AccountTeamNoForm CreateForm()
		{
			return GamlReader.LoadForm<AccountTeamNoForm>("Account/AccountTeamNo.gaml");
		}
	}
}
