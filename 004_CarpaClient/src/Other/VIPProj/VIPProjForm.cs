/*
 * Ties this form's controls to typed fields and routes its lifecycle, hotkeys, card number box and
 * buttons to a VIPProjAction. InitializeAction fetches both hotkeys first, then every field, then
 * casts Action. Only after that does it subscribe the handlers, so all lookups finish before any
 * field is dereferenced. The card number box has three entry points: its embedded button, key
 * presses and losing focus. Help and BtnSave each have one handler. Print, PrintReport, Close, the
 * grid and the selectors get none.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;


namespace CarpaClient.Other.VIPProj
{
    public class VIPProjForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171536776#
            var __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            var __hotkey2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // These six HiddenField controls, limit through InputDate, get no handler; the values
            // they hold are reached through these internal fields.
            limit = GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            limittype = GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            VchType = GetControl<Galbenia.Windows.Controls.HiddenField>("VchType");
            IsPrintPost = GetControl<Galbenia.Windows.Controls.HiddenField>("IsPrintPost");
            CardId = GetControl<Galbenia.Windows.Controls.HiddenField>("CardId");
            InputDate = GetControl<Galbenia.Windows.Controls.HiddenField>("InputDate");
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            BillDate = GetControl<GraspDateEdit>("BillDate");
            BillNumber = GetControl<GraspTextEdit>("BillNumber");
            // ProjCardno is a ButtonEdit, and it is the only control here that has its button, key
            // presses and focus loss all subscribed.
            ProjCardno = GetControl<ButtonEdit>("ProjCardno");
            BtnProjReadCard = GetControl<GraspButton>("BtnProjReadCard");
            // ProjCardID is a separate HiddenField from CardId above, and neither of them is wired
            // to an event.
            ProjCardID = GetControl<Galbenia.Windows.Controls.HiddenField>("ProjCardID");
            ProjCardType = GetControl<GraspTextEdit>("ProjCardType");
            ProjCardUser = GetControl<GraspTextEdit>("ProjCardUser");
            ProjCardTel = GetControl<GraspTextEdit>("ProjCardTel");
            ProjEtype = GetControl<GraspXWSelectorEdit>("ProjEtype");
            ProjMtype = GetControl<GraspXWSelectorEdit>("ProjMtype");
            Grid = GetControl<GraspGrid>("Grid");
            ProjAtype = GetControl<GraspXWSelectorEdit>("ProjAtype");
            ProjGatherTotal = GetControl<GraspNumberEdit>("ProjGatherTotal");
            Line = GetControl<Galbenia.Windows.Controls.HLine>("Line");
            Help = GetControl<GraspButton>("Help");
            Print = GetControl<GraspXWPrintButton>("Print");
            PrintReport = GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            BtnSave = GetControl<GraspButton>("BtnSave");
            Close = GetControl<GraspCancelButton>("Close");
            // The explicit cast throws InvalidCastException if Action is another type, before any
            // of the ten subscriptions below is made.
            var formAction = (VIPProjAction)Action;
            // Only Loading and Closing are subscribed; unlike BillMenPayForm, this form attaches
            // nothing to Closed.
            this.Loading += formAction.DoFormLoading;
            this.Closing += formAction.DoFormClosing;
            // The hotkeys' handlers are named DoF12 and DoF11; this method does not set which key
            // each hotkey listens for.
            __hotkey1.Execute += formAction.DoF12;
            __hotkey2.Execute += formAction.DoF11;
            this.ProjCardno.ButtonClick += formAction.DoButtonClickCardno;
            // DoKeyDownCardno sees each key press in the card number box, and OnLostFocusCardno
            // runs when the user leaves it, so a number typed in and then tabbed away from reaches
            // both handlers.
            this.ProjCardno.KeyDown += formAction.DoKeyDownCardno;
            this.ProjCardno.LostFocus += formAction.OnLostFocusCardno;
            this.BtnProjReadCard.Click += formAction.BtnProjReadCard_Click;
            this.Help.Click += formAction.DoHelp;
            this.BtnSave.Click += formAction.DoSave;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171536776@
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.HiddenField VchType;
        internal Galbenia.Windows.Controls.HiddenField IsPrintPost;
        internal Galbenia.Windows.Controls.HiddenField CardId;
        internal Galbenia.Windows.Controls.HiddenField InputDate;
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal GraspControls.GraspDateEdit BillDate;
        internal GraspControls.GraspTextEdit BillNumber;
        internal Galbenia.Windows.Controls.ButtonEdit ProjCardno;
        internal GraspControls.GraspButton BtnProjReadCard;
        internal Galbenia.Windows.Controls.HiddenField ProjCardID;
        internal GraspControls.GraspTextEdit ProjCardType;
        internal GraspControls.GraspTextEdit ProjCardUser;
        internal GraspControls.GraspTextEdit ProjCardTel;
        internal GraspControls.GraspXWSelectorEdit ProjEtype;
        internal GraspControls.GraspXWSelectorEdit ProjMtype;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspXWSelectorEdit ProjAtype;
        internal GraspControls.GraspNumberEdit ProjGatherTotal;
        internal Galbenia.Windows.Controls.HLine Line;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspButton BtnSave;
        internal GraspControls.GraspCancelButton Close;
        // End-UIMapper Generate Code ID1171536776
    }
}
