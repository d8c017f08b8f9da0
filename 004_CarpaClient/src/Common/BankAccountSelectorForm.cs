/*
 * Connects a bank account selector to BankAccountSelectorAction. A filter text edit, a filter
 * button, a grid and a select button are fetched by name. The filter click, a row double-click and
 * the select click then each go to their own action handler.
 */
namespace CarpaClient.Common
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class BankAccountSelectorForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.Button btnFilter;
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal Galbenia.Windows.Controls.Button btnSelect;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.btnSelect = base.GetControl<Galbenia.Windows.Controls.Button>("btnSelect");
            var action = (BankAccountSelectorAction)this.Action;
			// Pressing Enter in the filter edit is not wired, so doFilter runs only from the
			// button click.
			this.btnFilter.Click += new EventHandler(action.doFilter);
			this.Grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
			this.btnSelect.Click += new EventHandler(action.doSelectClick);
		}
	}
}
