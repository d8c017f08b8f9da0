/*
 * Binds two grids and two unnamed buttons of a bill auditing list and connects five events to the
 * action: form closing, selection change and row double-click on grid1, and the two button clicks.
 * Because doFormLoaded is tied to grid1's SelectionChanged, it runs on every selection change, not
 * only once. grid4 is bound but gets no handler here.
 */
namespace CarpaClient.Auditing
{
	public class BillAuditingListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid1;
		internal Galbenia.Windows.Controls.XWGrid grid4;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.grid1 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.grid4 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid4");
			
			BillAuditingListAction __action__ = (BillAuditingListAction)this.Action;
			// Closing passes CancelEventArgs, so doCloseTimer can set Cancel to keep the form
			// open.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action__.doCloseTimer);
			((Galbenia.Windows.Controls.DataGrid)this.grid1).SelectionChanged += new System.EventHandler(__action__.doFormLoaded);
			((Galbenia.Windows.Controls.DataGrid)this.grid1).RowDoubleClick += new System.EventHandler(__action__.doBillDouble);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action__.doInput);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action__.doReturn);
		}
	}
}
