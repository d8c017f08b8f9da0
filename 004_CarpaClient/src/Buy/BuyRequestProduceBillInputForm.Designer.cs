#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Buy {
	public class BuyRequestProduceBillInputForm : Form {
	internal VPanel schemePanel;
	internal DataGrid SchemeGrid;
	internal Button saveAsScheme;
	internal Button delectScheme;
	internal SpeedButton showScheme;
	internal DateEdit startdate;
	internal DateEdit enddate;
	internal HPanel stypePanel;
	internal XWSelectorEdit stypeFullName;
	internal TextEdit billcode;
	internal DropDownEdit shzt;
	internal Button defaultScheme;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		schemePanel = this.GetControl<VPanel>("schemePanel");
		SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
		saveAsScheme = this.GetControl<Button>("saveAsScheme");
		delectScheme = this.GetControl<Button>("delectScheme");
		showScheme = this.GetControl<SpeedButton>("showScheme");
		startdate = this.GetControl<DateEdit>("startdate");
		enddate = this.GetControl<DateEdit>("enddate");
		stypePanel = this.GetControl<HPanel>("stypePanel");
		stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
		billcode = this.GetControl<TextEdit>("billcode");
		shzt = this.GetControl<DropDownEdit>("shzt");
		defaultScheme = this.GetControl<Button>("defaultScheme");
		Button __button1 = this.GetControl<Button>("__button1");
		BuyRequestProduceBillInputAction action = (BuyRequestProduceBillInputAction)Action;
		__button1.Click += new System.EventHandler(action.doConfirm);
    	}
	}
}
