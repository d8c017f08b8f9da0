/*
 * Sets up an account configuration form with four categories: income, payout, cash and bank. Each
 * category is a check-box list inside its own panel. All four category buttons share one
 * doChangeCategory handler, and all four lists share doCheckBoxListChange, so the action has to
 * tell them apart by sender. doLoaded runs on the form's Loaded event, and btnOK goes to
 * doConfirm.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.QP.Stat
{
	///<remarks>
	///窗体：帐户配置
	///</remarks>
	public class BossListConfigForm : Form
	{
		internal Button btnIncome;
		internal VPanel vpincome;
		internal CheckBoxList InCome;
		internal VPanel vppayout;
		internal CheckBoxList PayOut;
		internal VPanel vpcash;
		internal CheckBoxList Cash;
		internal VPanel vpbank;
		internal CheckBoxList Bank;
		internal Button btnOK;

		protected override void InitializeAction()
		{
			btnIncome = GetControl<Button>("btnIncome");
			// Three of the four category buttons are fetched by generated names into locals;
			// btnIncome alone is kept as a field.
			Button btnPayOut = GetControl<Button>("__button1");
			Button btnCash = GetControl<Button>("__button2");
			Button button3 = GetControl<Button>("__button3");
			vpincome = GetControl<VPanel>("vpincome");
			InCome = GetControl<CheckBoxList>("InCome");
			vppayout = GetControl<VPanel>("vppayout");
			PayOut = GetControl<CheckBoxList>("PayOut");
			vpcash = GetControl<VPanel>("vpcash");
			Cash = GetControl<CheckBoxList>("Cash");
			vpbank = GetControl<VPanel>("vpbank");
			Bank = GetControl<CheckBoxList>("Bank");
			btnOK = GetControl<Button>("btnOK");
			BossListConfigAction action = (BossListConfigAction)Action;
			Loaded += new EventHandler(action.doLoaded);
			// Every category button goes to the same handler, and nothing else here separates
			// them.
			btnIncome.Click += new EventHandler(action.doChangeCategory);
			btnPayOut.Click += new EventHandler(action.doChangeCategory);
			btnCash.Click += new EventHandler(action.doChangeCategory);
			button3.Click += new EventHandler(action.doChangeCategory);
			// Every list change goes to one handler, whichever category it belongs to.
			InCome.Change += new EventHandler(action.doCheckBoxListChange);
			PayOut.Change += new EventHandler(action.doCheckBoxListChange);
			Cash.Change += new EventHandler(action.doCheckBoxListChange);
			Bank.Change += new EventHandler(action.doCheckBoxListChange);
			btnOK.Click += new EventHandler(action.doConfirm);
		}

	}
}
