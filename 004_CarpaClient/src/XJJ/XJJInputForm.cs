/*
 * Looks up five hidden fields, a header label, number, type and total inputs, a card number box
 * with a button, a date range, and print, confirm and close buttons. It attaches only the form's
 * Loaded event and the Confirm click to XJJInputAction. The hidden fields and the other inputs get
 * no handler here; they are assigned so that the fields hold the controls once this method ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.XJJ
{
    public class XJJInputForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.HiddenField XID;
        internal Galbenia.Windows.Controls.HiddenField CardId;
        internal Galbenia.Windows.Controls.HiddenField BingingVip;
        internal Galbenia.Windows.Controls.Label head;
        internal GraspControls.GraspTextEdit XJNumber;
        internal GraspControls.GraspXWSelectorEdit XJtype;
        internal GraspControls.GraspNumberEdit XJTotal;
        /// <summary>
        /// Cardno is a ButtonEdit, but this method attaches no button or change handler to it.
        /// </summary>
        internal Galbenia.Windows.Controls.ButtonEdit Cardno;
        internal GraspControls.GraspDateEdit DateBegin;
        internal GraspControls.GraspDateEdit DateEnd;
        internal GraspControls.GraspXWPrintButton XWPrint;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspButton Confirm;
        internal GraspControls.GraspCancelButton Close;

        /// <summary>
        /// Needs this.Action to be an XJJInputAction, or the cast throws InvalidCastException
        /// before either handler is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.XID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("XID");
            this.CardId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CardId");
            this.BingingVip = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BingingVip");
            this.head = base.GetControl<Galbenia.Windows.Controls.Label>("head");
            this.XJNumber = base.GetControl<GraspControls.GraspTextEdit>("XJNumber");
            this.XJtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("XJtype");
            this.XJTotal = base.GetControl<GraspControls.GraspNumberEdit>("XJTotal");
            this.Cardno = base.GetControl<Galbenia.Windows.Controls.ButtonEdit>("Cardno");
            this.DateBegin = base.GetControl<GraspControls.GraspDateEdit>("DateBegin");
            this.DateEnd = base.GetControl<GraspControls.GraspDateEdit>("DateEnd");
            this.XWPrint = base.GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            this.Close = base.GetControl<GraspControls.GraspCancelButton>("Close");
            XJJInputAction __action = ((XJJInputAction)(this.Action));
            #region 注册事件
            // DoFormLoaded is subscribed only after every field has been assigned, so any call
            // through this subscription sees all the controls set.
            base.Loaded += __action.DoFormLoaded;
            // Close and XWPrint get no Click handler here, which makes Confirm the only button
            // wired by this method.
            this.Confirm.Click += __action.DoConfirmClick;
            #endregion
        }
    }
}
