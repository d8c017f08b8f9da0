/*
 * Binds named layout controls to typed fields and subscribes the paired
 * CouponStypeAllotShDetailAction's handlers in InitializeAction. The cast of base.Action throws if
 * this form is paired with an action of another type.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotShDetailForm : Form
    {
		internal Label lblTitle;
		internal CarpaClient.Controls.RFGrid grid;
		internal XWPrintButton PrintBtn;
		internal ReportAction report;
		internal HSpacer printPannel;
		internal Button btnInDetail;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			lblTitle = GetControl<Label>("lblTitle");
			grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
			PrintBtn = GetControl<XWPrintButton>("PrintBtn");
			report = GetControl<ReportAction>("report");
			printPannel = GetControl<HSpacer>("printPannel");
			var __button1 = GetControl<Button>("__button1");
			btnInDetail = GetControl<Button>("btnInDetail");
			var Action = (CouponStypeAllotShDetailAction)base.Action;
			// Double-clicking a row and pressing btnInDetail both call doInDetail, so a change to
			// that handler affects both paths.
			grid.RowDoubleClick += Action.doInDetail;
			__button1.Click += Action.doQuery;
			btnInDetail.Click += Action.doInDetail;
		}
    }
}
