/*
 * Fetches the form's hidden bill type, date label, grid, print controls and buttons by name, then
 * wires the grid and buttons to a btypeBuySortAction.
 */
namespace CarpaClient.QP.Vch
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class btypeBuySortForm : Form
	{
		internal HiddenField billType;
		internal Label queryDate;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal Button btnBillType;
		internal Button btnMx;
		internal Button btnSaleTotalDetail;

		protected override void InitializeAction()
		{
			// billType, btnPrint and printPannel are only stored; none of them gets a handler in
			// this method.
			this.billType = this.GetControl<HiddenField>("billType");
			this.queryDate = this.GetControl<Label>("queryDate");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			// __button1 and __button2 stay locals because they are only needed to attach
			// doGridPagerRefresh and doQueryCond.
			Button __button1 = this.GetControl<Button>("__button1");
			this.btnBillType = this.GetControl<Button>("btnBillType");
			Button __button2 = this.GetControl<Button>("__button2");
			this.btnMx = this.GetControl<Button>("btnMx");
			this.btnSaleTotalDetail = this.GetControl<Button>("btnSaleTotalDetail");

            btypeBuySortAction action = (btypeBuySortAction)this.Action;
			// Double-clicking a grid row and clicking btnMx both reach doShowDetail, so the two
			// paths share one handler. Hovering over a row calls doRowMouseEnter.
			this.grid.RowDoubleClick += action.doShowDetail;
			this.grid.RowMouseEnter += action.doRowMouseEnter;
			__button1.Click += action.doGridPagerRefresh;
			this.btnBillType.Click += action.doBillType;
			__button2.Click += action.doQueryCond;
			this.btnMx.Click += action.doShowDetail;
			this.btnSaleTotalDetail.Click += action.doSaleTotalDetail;
		}
	}
}
