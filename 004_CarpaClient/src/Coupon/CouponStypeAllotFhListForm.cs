/*
 * Looks up each named layout control into a typed field and routes grid and button events to
 * handlers on the form's paired action. InitializeAction fetches every control with GetControl,
 * casts base.Action to CouponStypeAllotFhListAction, and then subscribes the handlers, so the
 * action must already be set when it runs.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotFhListForm : Form
    {
		internal Label lblTitle;
		internal XWGrid grid;
		internal XWPrintButton PrintBtn;
		internal ReportAction report;
		internal HSpacer printPannel;
		internal Button btnOutDetail;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			lblTitle = GetControl<Label>("lblTitle");
			grid = GetControl<XWGrid>("grid");
			PrintBtn = GetControl<XWPrintButton>("PrintBtn");
			report = GetControl<ReportAction>("report");
			printPannel = GetControl<HSpacer>("printPannel");
			var __button1 = GetControl<Button>("__button1");
			var __button2 = GetControl<Button>("__button2");
			btnOutDetail = GetControl<Button>("btnOutDetail");
			var Action = (CouponStypeAllotFhListAction)base.Action;
			grid.RowDoubleClick += Action.doCouponDetailQuery;
			__button1.Click += Action.doQuery;
			// A grid row double-click and __button2 share doCouponDetailQuery, so any change to
			// that handler affects both paths.
			__button2.Click += Action.doCouponDetailQuery;
			btnOutDetail.Click += Action.doOutDetail;
		}
    }
}
