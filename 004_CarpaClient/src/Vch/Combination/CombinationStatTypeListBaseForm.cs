/*
 * Wires a statistics list form to its CombinationStatTypeListBaseAction: controls are looked up by
 * name into fields, then the action's handlers are attached to the form's Loading event, five grid
 * events and two buttons. Row double-click and btnMx share doShowDetail.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch.Combination
{
	public class CombinationStatTypeListBaseForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.billType = base.GetControl<HiddenField>("billType");
			this.userCode = base.GetControl<HiddenField>("userCode");
			this.fullName = base.GetControl<HiddenField>("fullName");
			this.priceMode = base.GetControl<HiddenField>("priceMode");
			this.limitCostPrice = base.GetControl<HiddenField>("limitCostPrice");
			this.Displaydopreferencemoney = base.GetControl<HiddenField>("Displaydopreferencemoney");
			this.lblReport = base.GetControl<Label>("lblReport");
			this.lblData = base.GetControl<Label>("lblData");
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
			this.tReport = base.GetControl<ReportAction>("tReport");
			this.printPannel = base.GetControl<HSpacer>("printPannel");
			this.btnCon = base.GetControl<Button>("btnCon");
			this.printPanne2 = base.GetControl<HSpacer>("printPanne2");
			this.btnMx = base.GetControl<Button>("btnMx");
			// If base.Action is not a CombinationStatTypeListBaseAction, this cast throws before
			// Loading or any grid event is subscribed.
			CombinationStatTypeListBaseAction combinationStatTypeListBaseAction = (CombinationStatTypeListBaseAction)base.Action;
			// Loading is subscribed on the form itself rather than on a control, so doFormLoading
			// runs when the form raises Loading.
			base.Loading += combinationStatTypeListBaseAction.doFormLoading;
			this.grid.AfterReset += combinationStatTypeListBaseAction.doAfterRest;
			this.grid.RowMouseEnter += combinationStatTypeListBaseAction.doRowMouseEnter;
			// RowDoubleClick and btnMx.Click both target doShowDetail, so that handler has to be
			// compatible with both events' delegate types.
			this.grid.RowDoubleClick += combinationStatTypeListBaseAction.doShowDetail;
			this.grid.RowRendering += combinationStatTypeListBaseAction.doRending;
			this.grid.AfterDataBind += combinationStatTypeListBaseAction.doAfterDataBind;
			this.btnCon.Click += combinationStatTypeListBaseAction.doConfirm;
			this.btnMx.Click += combinationStatTypeListBaseAction.doShowDetail;
		}

		internal HiddenField billType;

		internal HiddenField userCode;

		internal HiddenField fullName;

		internal HiddenField priceMode;

		internal HiddenField limitCostPrice;

		internal HiddenField Displaydopreferencemoney;

		internal Label lblReport;

		internal Label lblData;

		internal XWGrid grid;

		internal XWPrintButton btnPrint;

        internal ReportAction tReport;

		internal HSpacer printPannel;

		internal Button btnCon;

		internal HSpacer printPanne2;

		/// <summary>
		/// btnMx is the last control fetched, and its Click is the second route into doShowDetail.
		/// </summary>
		internal Button btnMx;
	}
}
