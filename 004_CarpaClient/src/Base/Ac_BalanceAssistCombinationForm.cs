/*
 * Sets up a balance assist combination view. The type label, grid and print button are looked up
 * by name, and an unnamed button's click runs DoQuery on the Ac_BalanceAssistCombinationAction
 * taken from base.Action.
 */
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class Ac_BalanceAssistCombinationForm : Form {
		
		internal Galbenia.Windows.Controls.TextLabel Stype;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.Stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Stype");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			// __button1 is held only in a local, which is enough to attach DoQuery.
			Galbenia.Windows.Controls.Button __button1;
			__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Ac_BalanceAssistCombinationAction action = ((Ac_BalanceAssistCombinationAction)(base.Action));
			__button1.Click += new System.EventHandler(action.DoQuery);
		}
	}
}
