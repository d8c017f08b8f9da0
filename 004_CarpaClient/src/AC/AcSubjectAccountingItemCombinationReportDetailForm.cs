/*
 * Binds the report detail form's named controls to fields. It then routes four events to handlers
 * on its action: form load, tree node click, grid row double-click and the voucher button's click.
 * All controls are looked up before the action is cast and the events are subscribed.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.AC 
{
	public class AcSubjectAccountingItemCombinationReportDetailForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    Title = GetControl<Label>("Title");
		    branch = GetControl<TextLabel>("branch");
		    period = GetControl<TextLabel>("period");
		    currency = GetControl<TextLabel>("currency");
		    selectedaccount = GetControl<TextLabel>("selectedaccount");
		    tree = GetControl<TreeView>("tree");
		    grid = GetControl<XWGrid>("grid");
		    btnPrint = GetControl<XWPrintButton>("btnPrint");
		    reportPrint = GetControl<ReportAction>("reportPrint");
		    btnVoucher = GetControl<Button>("btnVoucher");
		    // The cast throws InvalidCastException if Action is any other type, and it does so
		    // before any event is subscribed.
		    AcSubjectAccountingItemCombinationReportDetailAction action = (AcSubjectAccountingItemCombinationReportDetailAction)Action;
		    this.Loaded += new System.EventHandler(action.doLoaded);
		    tree.TreeNodeClick += new System.EventHandler(action.doTreeViewChange);
		    grid.RowDoubleClick += new System.EventHandler(action.doRowDouble);
		    btnVoucher.Click += new System.EventHandler(action.DoVoucher);
		}
		#endregion

		#region Control Declare

		internal Label Title;
		internal TextLabel branch;
		internal TextLabel period;
		internal TextLabel currency;
		internal TextLabel selectedaccount;
		internal TreeView tree;
		internal XWGrid grid;
		/// <summary>
		/// btnPrint and reportPrint are looked up and kept, but no handler is attached to them
		/// here.
		/// </summary>
		internal XWPrintButton btnPrint;
		internal ReportAction reportPrint;
		internal Button btnVoucher;
		#endregion
	}
}
