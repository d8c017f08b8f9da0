/*
 * Binds a configuration form with two check-box lists and an OK button to
 * QueryCashBankBillConfigAction, where only the OK click is routed to the action.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class QueryCashBankBillConfigForm : Form
    {
        internal Galbenia.Windows.Controls.CheckBoxList billType1;
        internal Galbenia.Windows.Controls.CheckBoxList billType2;
        internal Galbenia.Windows.Controls.Button btnOK;
        protected override void InitializeAction()
        {
            // The check-box lists get no handlers here; their state is reachable only through
            // these internal fields.
            this.billType1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType1");
            this.billType2 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType2");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");            
            QueryCashBankBillConfigAction action=(QueryCashBankBillConfigAction) this.Action;
			this.btnOK.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
