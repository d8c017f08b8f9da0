namespace CarpaClient.Common
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class SearchPTypeFreeCustomItemForm : Form
	{
		internal Galbenia.Windows.Controls.HPanel SearchPnl;
		internal Galbenia.Windows.Controls.TextEdit txtSearch;
		internal Galbenia.Windows.Controls.XWGrid grid;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.SearchPnl = base.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
			this.txtSearch = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			SearchPTypeFreeCustomItemAction action = ((SearchPTypeFreeCustomItemAction)(this.Action));
			this.txtSearch.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doSearch);
			__button1.Click += new System.EventHandler(action.doSearch);
			__button2.Click += new System.EventHandler(action.doSearchAll);
			this.grid.AfterDataBind += new System.EventHandler(action.InitPnl);
			this.grid.RowDoubleClick += new System.EventHandler(action.doOK);
			__button3.Click += new System.EventHandler(action.doOK);
		}
	}
}
