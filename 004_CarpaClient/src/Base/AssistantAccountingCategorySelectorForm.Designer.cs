#pragma warning disable 1591

namespace CarpaClient.Base
{
	public class AssistantAccountingCategorySelectorForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			var action = (AssistantAccountingCategorySelectorAction)this.Action;
			grid.RowDoubleClick += new System.EventHandler(action.doDoubleClick);
			button1.Click += new System.EventHandler(action.doOK);
		}

		public AssistantAccountingCategorySelectorForm()
		{
		}
	}
}

#pragma warning restore 1591
