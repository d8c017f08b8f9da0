/*
 * Connects a VIP card integration form to a VipCardIntegrationChangePtypeAction. Its controls are
 * card and holder text fields, number edits, six selector edits, a grid and print controls.
 * InitializeAction fills every field by name, then subscribes the form's lifecycle events, two
 * hotkeys, the photo image, one selector, the grid and two buttons. The Closing handler receives
 * CancelEventArgs, so the action can stop the form from closing by setting Cancel. The hidden
 * fields, the number edits, the print controls and the Cancel button get no handler here and are
 * only stored.
 */
using CarpaClient.Other.VipCard;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

using System.Diagnostics;
using GraspControls;

namespace SelneFen.Other.VipCard
{
    public class VipCardIntegrationChangePtypeForm : Form
    {
        internal Galbenia.Windows.Controls.Hotkey KeyIns;
        /// <summary>
        /// These hidden fields hold values without showing them, and none is wired to an event in
        /// this method.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.HiddenField VchType;
        internal Galbenia.Windows.Controls.HiddenField IsPrintPost;
        internal GraspControls.GraspTextEdit CardNo;
        internal GraspControls.GraspTextEdit CardType;
        internal GraspControls.GraspTextEdit HolderName;
        internal GraspControls.GraspTextEdit HolderID;
        internal GraspControls.GraspTextEdit HolderTel;
        internal GraspControls.GraspNumberEdit NowIntegralQTY;
        internal GraspControls.GraspNumberEdit CanUsed;
        internal Galbenia.Windows.Controls.Image ImagePhoto;
        internal GraspControls.GraspNumberEdit DealIntegral;
        internal GraspControls.GraspXWSelectorEdit Atype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit Dtype;
        internal GraspControls.GraspXWSelectorEdit Mtype;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton XWPrint;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspButton Suer;
        internal GraspControls.GraspCancelButton Cancel;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. It should run once, since
        /// running it again would add each handler a second time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.KeyIns = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            // This second hotkey is kept only in a local and its Execute goes to DoKeyCtrlU, while
            // KeyIns stays a field and goes to DoKeyIns.
            Galbenia.Windows.Controls.Hotkey @__hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.VchType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VchType");
            this.IsPrintPost = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsPrintPost");
            this.CardNo = base.GetControl<GraspControls.GraspTextEdit>("CardNo");
            this.CardType = base.GetControl<GraspControls.GraspTextEdit>("CardType");
            this.HolderName = base.GetControl<GraspControls.GraspTextEdit>("HolderName");
            this.HolderID = base.GetControl<GraspControls.GraspTextEdit>("HolderID");
            this.HolderTel = base.GetControl<GraspControls.GraspTextEdit>("HolderTel");
            this.NowIntegralQTY = base.GetControl<GraspControls.GraspNumberEdit>("NowIntegralQTY");
            this.CanUsed = base.GetControl<GraspControls.GraspNumberEdit>("CanUsed");
            this.ImagePhoto = base.GetControl<Galbenia.Windows.Controls.Image>("ImagePhoto");
            this.DealIntegral = base.GetControl<GraspControls.GraspNumberEdit>("DealIntegral");
            this.Atype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Atype");
            this.Etype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.Ktype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Dtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Dtype");
            this.Mtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Mtype");
            this.Grid = base.GetControl<GraspControls.GraspGrid>("Grid");
            this.Help = base.GetControl<GraspControls.GraspButton>("Help");
            this.XWPrint = base.GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Suer = base.GetControl<GraspControls.GraspButton>("Suer");
            this.Cancel = base.GetControl<GraspControls.GraspCancelButton>("Cancel");
            // This is a direct cast, so it throws InvalidCastException if Action is another type,
            // before any event below is attached.
            VipCardIntegrationChangePtypeAction @__action = ((VipCardIntegrationChangePtypeAction)(this.Action));
            // Loaded and Loading are both subscribed, each to a different handler. The order in
            // which they fire is set by the Form base class, not by this method.
            this.Loaded += new System.EventHandler(@__action.DoLoaded);
            this.Loading += new System.EventHandler(@__action.DoLoading);
            // Closing uses EventHandler<CancelEventArgs>, which lets DoClosing set Cancel to keep
            // the form open.
            this.Closing += new System.EventHandler<CancelEventArgs>(@__action.DoClosing);
            this.KeyIns.Execute += new System.EventHandler(@__action.DoKeyIns);
            @__hotkey1.Execute += new System.EventHandler(@__action.DoKeyCtrlU);
            // The photo image raises Click like a button, and that click goes to OnImageClick.
            this.ImagePhoto.Click += new System.EventHandler(@__action.OnImageClick);
            // Of the six selectors, only Ktype has a Change handler.
            this.Ktype.Change += new System.EventHandler(@__action.DoKtypeChange);
            // SelectionBeforeChanged uses plain EventArgs, so unlike Closing it carries no Cancel
            // flag.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(@__action.DoSelectionBeforeChanged);
            this.Help.Click += new System.EventHandler(@__action.DoHelp);
            // Suer's click goes to DoSuer. Neither the Cancel button nor XWPrint gets a handler in
            // this method.
            this.Suer.Click += new System.EventHandler(@__action.DoSuer);
        }
    }
}
