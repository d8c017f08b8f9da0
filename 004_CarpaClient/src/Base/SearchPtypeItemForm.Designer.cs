#pragma warning disable 1591

namespace CarpaClient.Base
{
	public class SearchPtypeItemForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid itemlist;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			itemlist = GetControl<Galbenia.Windows.Controls.XWGrid>("itemlist");
			var buttonOk = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			var action = (SearchPtypeItemAction)this.Action;
			itemlist.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
			itemlist.RowDoubleClick += new System.EventHandler(action.doYes);
			buttonOk.Click += new System.EventHandler(action.doYes);
		}

		public SearchPtypeItemForm()
		{
		}
	}
}

#pragma warning restore 1591
