/*
 * Fetches named controls into fields and connects two events to DeliveryLineAction: a grid row
 * double-click calls doShowBill, and __button1 calls doShowDetail. The cast of base.Action throws
 * unless this form is paired with that action type.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Pos
{
    public class DeliveryLineForm : Form
    {
		internal Label startdate;
		internal Label enddate;
		internal TextLabel ktypeid1;
		internal TextLabel ktypeid;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction btnReport;
		internal HSpacer printPannel;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			startdate = GetControl<Label>("startdate");
			enddate = GetControl<Label>("enddate");
			ktypeid1 = GetControl<TextLabel>("ktypeid1");
			ktypeid = GetControl<TextLabel>("ktypeid");
			grid = GetControl<XWGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			btnReport = GetControl<ReportAction>("btnReport");
			printPannel = GetControl<HSpacer>("printPannel");
			// __button1 stays a local variable, so its Click handler can't be reached through a
			// field later.
			var __button1 = GetControl<Button>("__button1");
			var Action = (DeliveryLineAction)base.Action;
			grid.RowDoubleClick += Action.doShowBill;
			__button1.Click += Action.doShowDetail;
		}
    }
}
