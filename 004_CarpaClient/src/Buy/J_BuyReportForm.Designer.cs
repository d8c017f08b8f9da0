#pragma warning disable 1591

namespace CarpaClient.Buy
{
	public class J_BuyReportForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// __rad 
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButtonList rad;
		/// <summary>
		/// __btnOk 
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnOk;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.rad = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rad");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			J_BuyReportAction action = (J_BuyReportAction)this.Action;
			this.btnOk.Click += action.doConfirm;
		}
	}
}
#pragma warning restore 1591
