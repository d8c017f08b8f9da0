/*
 * Connects a search form to SearchCurrencyDataAction. Pressing Enter in txtSearch or clicking
 * button1 calls DoSelect, and double-clicking a CurrencyList row or clicking button2 calls doOk.
 */
namespace CarpaClient.Base
{
	public class SearchCurrencyDataForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HPanel SearchPnl;

		internal Galbenia.Windows.Controls.TextEdit txtSearch;

		internal Galbenia.Windows.Controls.XWGrid CurrencyList;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.SearchPnl = base.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
			this.txtSearch = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.CurrencyList = base.GetControl<Galbenia.Windows.Controls.XWGrid>("CurrencyList");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			SearchCurrencyDataAction action = ((SearchCurrencyDataAction)(this.Action));
			// DoSelect is attached to both an EventHandler<EnterPressEventArgs> and a plain
			// EventHandler, so it is either overloaded or takes an argument type that both event
			// argument types convert to.
			this.txtSearch.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoSelect);
			button1.Click += new System.EventHandler(action.DoSelect);
			this.CurrencyList.RowDoubleClick += new System.EventHandler(action.doOk);
			button2.Click += new System.EventHandler(action.doOk);
		}
	}
}
