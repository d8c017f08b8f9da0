/*
 * Looks up the list form's named controls, stores eight of them in internal fields the action can
 * reach, and routes the form's events to the paired ArapHistoryCx_ListAction. Five unnamed buttons
 * are held only in locals, long enough to attach their click handlers. The form's Loading event,
 * the grid's row hover and row double-click, and each of the five buttons go to their own action
 * method.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class ArapHistoryCx_ListForm : Form
	{
		internal Label lblTitle;
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction report;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;
		protected override void InitializeAction()
		{
			this.lblTitle = (base.GetControl<Label>("lblTitle"));
			this.startdate = (base.GetControl<Label>("startdate"));
			this.enddate = (base.GetControl<Label>("enddate"));
			this.grid = (base.GetControl<XWGrid>("grid"));
			this.btnPrint = (base.GetControl<XWPrintButton>("btnPrint"));
			this.report = (base.GetControl<ReportAction>("report"));
			this.btnPre = (base.GetControl<XWPrevLayerButton>("btnPre"));
			this.btnNext = (base.GetControl<XWNextLayerButton>("btnNext"));
			Button button = base.GetControl<Button>("__button1");
			Button button2 = base.GetControl<Button>("__button2");
			Button button3 = base.GetControl<Button>("__button3");
			Button button4 = base.GetControl<Button>("__button4");
			Button button5 = base.GetControl<Button>("__button5");
			// The explicit cast assumes the form was built with an ArapHistoryCx_ListAction. Any
			// other action type throws InvalidCastException here, before any handler is attached.
			ArapHistoryCx_ListAction action = (ArapHistoryCx_ListAction)base.Action;
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			button.Click += new System.EventHandler(action.doQuery);
			button2.Click += new System.EventHandler(action.doShowDetail);
			button3.Click += new System.EventHandler(action.doShowHistory);
			button4.Click += new System.EventHandler(action.doShowLine);
			button5.Click += new System.EventHandler(action.doShowBtypeDetail);
		}
	}
}
