/*
 * Binds a grid-and-print form's named controls to fields and hands its grid and button events to a
 * CouponStypeAllotShDetailBillAction. InitializeAction looks up the title label, grid, print
 * button, report action and print spacer by name. It then casts base.Action and attaches handlers:
 * a row double-click and the second button both run doShowBill, and the first button runs doQuery.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
namespace CarpaClient.Coupon
{
    public class CouponStypeAllotShDetailBillForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.Label lblTitle;
        internal global::CarpaClient.Controls.RFGrid grid;
        internal global::Galbenia.Windows.Controls.XWPrintButton PrintBtn;
        internal global::Galbenia.Windows.Controls.ReportAction report;
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = base.GetControl<global::CarpaClient.Controls.RFGrid>("grid");
            this.PrintBtn = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("PrintBtn");
            this.report = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("report");
            this.printPannel = base.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The two buttons are kept only as locals; once the subscriptions below are made, the
            // handlers are their sole link to the action.
            global::Galbenia.Windows.Controls.Button button = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if base.Action is any other type, so this form
            // works only when paired with that action class.
            CouponStypeAllotShDetailBillAction couponStypeAllotShDetailBillAction = (CouponStypeAllotShDetailBillAction)base.Action;
            ((global::Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new global::System.EventHandler(couponStypeAllotShDetailBillAction.doShowBill);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)button).Click += new global::System.EventHandler(couponStypeAllotShDetailBillAction.doQuery);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)button2).Click += new global::System.EventHandler(couponStypeAllotShDetailBillAction.doShowBill);
        }
    }
}
