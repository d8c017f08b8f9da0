/*
 * Maps the bill form's named controls to typed fields and routes its lifecycle and key events to a
 * BillMenPayAction. InitializeAction looks up every control by name and casts Action to
 * BillMenPayAction. It then subscribes Loading, Closing and Closed, four hotkeys and the save
 * button. Saving has two entry points, KeyF12 and BtnSave, and both call DoSave. The hidden
 * fields, selectors, grid and print controls get no handler here and are exposed as internal
 * fields.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;

namespace CarpaClient.Bill.OtherBill
{
    public class BillMenPayForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171350150#
            KeyIns = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            KeyF6 = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF6");
            KeyF11 = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF11");
            KeyF12 = GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF12");
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            // These four HiddenField controls get no handler in this method; any value they carry
            // is read or set through these internal fields.
            limit = GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            limittype = GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            VchType = GetControl<Galbenia.Windows.Controls.HiddenField>("VchType");
            IsPrintPost = GetControl<Galbenia.Windows.Controls.HiddenField>("IsPrintPost");
            BillDate = GetControl<GraspDateEdit>("BillDate");
            BillNumber = GetControl<GraspTextEdit>("BillNumber");
            // RefreshButton, like Print, PrintReport and Close further down, receives no
            // subscription in this method.
            RefreshButton = GetControl<AlsaLixageButton>("RefreshButton");
            Mdtype = GetControl<GraspXWSelectorEdit>("Mdtype");
            Etype = GetControl<GraspXWSelectorEdit>("Etype");
            Dtype = GetControl<GraspXWSelectorEdit>("Dtype");
            Summary = GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            GridPanle = GetControl<Galbenia.Windows.Controls.HPanel>("GridPanle");
            Grid = GetControl<GraspGrid>("Grid");
            Print = GetControl<GraspXWPrintButton>("Print");
            PrintReport = GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            BtnSave = GetControl<GraspButton>("BtnSave");
            Close = GetControl<GraspCancelButton>("Close");
            // The cast throws InvalidCastException unless Action is a BillMenPayAction, which
            // stops the wiring before any handler is attached.
            var formAction = (BillMenPayAction)Action;
            // Loading, Closing and Closed are subscribed separately, so setup, the step before the
            // form shuts and the step after it has shut each go to their own handler.
            this.Loading += formAction.DoFormLoading;
            this.Closing += formAction.DoFormClosing;
            this.Closed += formAction.DoFormClosed;
            this.KeyIns.Execute += formAction.DoKeyInsert;
            this.KeyF6.Execute += formAction.DoKeyProdFB;
            this.KeyF11.Execute += formAction.DoKeyPrint;
            // KeyF12 and BtnSave share DoSave, so a keyboard save and a button save take the same
            // path.
            this.KeyF12.Execute += formAction.DoSave;
            this.BtnSave.Click += formAction.DoSave;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171350150@
        internal Galbenia.Windows.Controls.Hotkey KeyIns;
        internal Galbenia.Windows.Controls.Hotkey KeyF6;
        internal Galbenia.Windows.Controls.Hotkey KeyF11;
        internal Galbenia.Windows.Controls.Hotkey KeyF12;
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.HiddenField VchType;
        internal Galbenia.Windows.Controls.HiddenField IsPrintPost;
        internal GraspControls.GraspDateEdit BillDate;
        internal GraspControls.GraspTextEdit BillNumber;
        internal GraspControls.AlsaLixageButton RefreshButton;
        internal GraspControls.GraspXWSelectorEdit Mdtype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspXWSelectorEdit Dtype;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        internal Galbenia.Windows.Controls.HPanel GridPanle;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspButton BtnSave;
        internal GraspControls.GraspCancelButton Close;
        // End-UIMapper Generate Code ID1171350150
    }
}
