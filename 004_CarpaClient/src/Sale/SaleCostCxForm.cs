/*
 * Collects five hidden fields, two date labels, a type label, the grid, the print controls and
 * four buttons. It then hooks grid and button events to a SaleCostCxAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
	/// <summary>
	///  销售成本查询表单
	/// </summary>
	public class SaleCostCxForm : Galbenia.Windows.Controls.Form
	{
		internal HiddenField startdate;
		internal HiddenField enddate;
		internal HiddenField btypeid;
		internal HiddenField etypeid;
		internal HiddenField ktypeid;
		internal HPanel HPanel;
		internal Label startdateLabel;
		internal Label enddateLabel;
		internal TextLabel stype;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal Button btnPre;
		internal Button btnNext;
		internal Button Btn_FyMx;

		protected override void InitializeAction()
		{
			startdate = GetControl<HiddenField>("startdate");
			enddate = GetControl<HiddenField>("enddate");
			btypeid = GetControl<HiddenField>("btypeid");
			etypeid = GetControl<HiddenField>("etypeid");
			ktypeid = GetControl<HiddenField>("ktypeid");
			HPanel = GetControl<HPanel>("HPanel");
			startdateLabel = GetControl<Label>("startdateLabel");
			enddateLabel = GetControl<Label>("enddateLabel");
			stype = GetControl<TextLabel>("stype");
			grid = GetControl<XWGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			printPannel = GetControl<HSpacer>("printPannel");
			btnPre = GetControl<Button>("btnPre");
			btnNext = GetControl<Button>("btnNext");
			// The button named __button1 is wired to doShowMx, which is separate from Btn_FyMx's
			// doShowFyMx.
			Button detailButton = GetControl<Button>("__button1");
			Btn_FyMx = GetControl<Button>("Btn_FyMx");
			SaleCostCxAction action = (SaleCostCxAction)Action;
			// The grid's NonNextLayerDoubleClick and btnNext's click both run doShowBill, so
			// either path reaches the same handler.
			grid.NonNextLayerDoubleClick += action.doShowBill;
			grid.RowMouseEnter += action.doRowMouseEnter;
			// btnPre's click runs doInput.
			btnPre.Click += action.doInput;
			btnNext.Click += action.doShowBill;
			detailButton.Click += action.doShowMx;
			Btn_FyMx.Click += action.doShowFyMx;
		}
	}
}
