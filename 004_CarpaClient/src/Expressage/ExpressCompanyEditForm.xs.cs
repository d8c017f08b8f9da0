/*
 * Edit form with a company drop-down, a template-size text box and an OK button. The button's
 * Click runs SaveData on the form's ExpressCompanyEditAction, and that is the only event this form
 * wires.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Expressage
{
	public class ExpressCompanyEditForm : Form
	{

		internal Galbenia.Windows.Controls.DropDownEdit company;
		internal Galbenia.Windows.Controls.TextEdit templatesize;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			this.company = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("company");
			this.templatesize = base.GetControl<Galbenia.Windows.Controls.TextEdit>("templatesize");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// The cast ties the form to ExpressCompanyEditAction. Any other action type throws
			// InvalidCastException, and SaveData is then never attached.
			ExpressCompanyEditAction strongAction = (ExpressCompanyEditAction)this.Action;
			this.btnOk.Click += strongAction.SaveData;
		}
	}
}
