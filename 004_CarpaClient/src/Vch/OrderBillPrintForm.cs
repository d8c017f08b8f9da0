/*
 * Binds the print layout's hidden fields, run, three grids and report controls to fields, then
 * hands their events to OrderBillPrintAction. The report control raises GetMasterData and
 * InitDetailList, which go to DoMasterData and DoInitDetailList, while RetailRun's
 * ChildFormInitialized calls doIni.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
	// print
    public class OrderBillPrintForm : Form
    {
		internal HiddenField billnumberids;
		internal HiddenField billtype;
		internal Run RetailRun;
		internal XWGrid grid1;
		internal XWGrid grid2;
		internal XWGrid grid3;
		internal XWPrintButton ReprotName;
		internal ReportAction BillAction;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			billnumberids = GetControl<HiddenField>("billnumberids");
			billtype = GetControl<HiddenField>("billtype");
			RetailRun = GetControl<Run>("RetailRun");
			grid1 = GetControl<XWGrid>("grid1");
			grid2 = GetControl<XWGrid>("grid2");
			grid3 = GetControl<XWGrid>("grid3");
			ReprotName = GetControl<XWPrintButton>("ReprotName");
			BillAction = GetControl<ReportAction>("BillAction");
			// __button1 is kept only as a local variable, used just to attach showexplain.
			var __button1 = GetControl<Button>("__button1");
			var Action = (OrderBillPrintAction)base.Action;
			RetailRun.ChildFormInitialized += Action.doIni;
			BillAction.GetMasterData += Action.DoMasterData;
			BillAction.InitDetailList += Action.DoInitDetailList;
			__button1.Click += Action.showexplain;
		}
    }
}
