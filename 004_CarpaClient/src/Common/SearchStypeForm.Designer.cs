#pragma warning disable 1591

namespace CarpaClient.Common
{
	public class SearchStypeForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// __repLabel 
		/// </summary>
		internal Galbenia.Windows.Controls.Label repLabel;
		/// <summary>
		/// __stypeFullName 
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SearchStypeAction action = (SearchStypeAction)this.Action;
			button1.Click += action.doConfirm;
		}
	}
}
#pragma warning restore 1591
