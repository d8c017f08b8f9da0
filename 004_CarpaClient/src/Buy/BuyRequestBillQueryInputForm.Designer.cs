#pragma warning disable 1591

namespace CarpaClient.Buy
{
	public class BuyRequestBillQueryInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.DropDownEdit shzt;
		internal Galbenia.Windows.Controls.DropDownEdit rbilltype;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			shzt = GetControl<Galbenia.Windows.Controls.DropDownEdit>("shzt");
			rbilltype = GetControl<Galbenia.Windows.Controls.DropDownEdit>("rbilltype");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			var btnOK = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			var action = (BuyRequestBillQueryInputAction)this.Action;
			btnOK.Click += new System.EventHandler(action.doConfirm);
		}

		public BuyRequestBillQueryInputForm()
		{
		}
	}
}

#pragma warning restore 1591
