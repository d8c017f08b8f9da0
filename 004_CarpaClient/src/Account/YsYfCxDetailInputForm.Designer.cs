#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Account {
	public class YsYfCxDetailInputForm : Form {
	internal DateEdit startdate;
	internal DateEdit enddate;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		startdate = this.GetControl<DateEdit>("startdate");
		enddate = this.GetControl<DateEdit>("enddate");
		Button __button1 = this.GetControl<Button>("__button1");
		YsYfCxDetailInputAction action = (YsYfCxDetailInputAction)Action;
		__button1.Click += new System.EventHandler(action.doConfirm);
    	}
	}
}
