#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Account {
	public class AccountStypeDtypeInputForm : Form {
	internal Label QueryTitle;
	internal VPanel schemePanel;
	internal DataGrid SchemeGrid;
	internal Button saveAsScheme;
	internal Button delectScheme;
	internal SpeedButton showScheme;
	internal HPanel dataLable;
	internal DateEdit startdate;
	internal DateEdit enddate;
	internal HPanel stype;
	internal XWSelectorEdit StypeName;
	internal HPanel dtype;
	internal XWSelectorEdit DtypeName;
	internal Button defaultScheme;
	internal Button btnOk;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		QueryTitle = this.GetControl<Label>("QueryTitle");
		schemePanel = this.GetControl<VPanel>("schemePanel");
		SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
		saveAsScheme = this.GetControl<Button>("saveAsScheme");
		delectScheme = this.GetControl<Button>("delectScheme");
		showScheme = this.GetControl<SpeedButton>("showScheme");
		dataLable = this.GetControl<HPanel>("dataLable");
		startdate = this.GetControl<DateEdit>("startdate");
		enddate = this.GetControl<DateEdit>("enddate");
		stype = this.GetControl<HPanel>("stype");
		StypeName = this.GetControl<XWSelectorEdit>("StypeName");
		dtype = this.GetControl<HPanel>("dtype");
		DtypeName = this.GetControl<XWSelectorEdit>("DtypeName");
		defaultScheme = this.GetControl<Button>("defaultScheme");
		btnOk = this.GetControl<Button>("btnOk");
		AccountStypeDtypeInputAction action = (AccountStypeDtypeInputAction)Action;
		this.btnOk.Click += new System.EventHandler(action.doConfirm);
    	}
	}
}
