#pragma warning disable 1591

namespace CarpaClient.Buy
{
	public class BuyRequestManulCompareForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label fullname;
		internal Galbenia.Windows.Controls.Label usercode;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit btype;
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			fullname = GetControl<Galbenia.Windows.Controls.Label>("fullname");
			usercode = GetControl<Galbenia.Windows.Controls.Label>("usercode");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			var button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");

			var action = (BuyRequestManulCompareAction)this.Action;
			button1.Click += new System.EventHandler(action.DoQuery);
			grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
			button2.Click += new System.EventHandler(action.doConfirm);
		}

		public BuyRequestManulCompareForm()
		{
		}
	}
}

#pragma warning restore 1591
