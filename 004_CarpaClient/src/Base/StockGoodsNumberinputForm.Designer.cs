#pragma warning disable 1591

namespace CarpaClient.Base
{
	public class StockGoodsNumberinputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			ktypeSelector = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			var btnOK = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			var action = (StockGoodsNumberinputAction)this.Action;
			btnOK.Click += new System.EventHandler(action.doConfirm);
		}

		public StockGoodsNumberinputForm()
		{
		}
	}
}

#pragma warning restore 1591
