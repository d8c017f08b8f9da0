namespace CarpaClient.PriceSet
{
	using System;
	using CarpaClient.PriceSet;
	using Galbenia.Windows.Controls;
	public class TrankDiscountEditForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
		
		internal Galbenia.Windows.Controls.Button btnOk;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
			this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			CarpaClient.PriceSet.TrankDiscountEditAction action = ((CarpaClient.PriceSet.TrankDiscountEditAction)(this.Action));
			this.btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
