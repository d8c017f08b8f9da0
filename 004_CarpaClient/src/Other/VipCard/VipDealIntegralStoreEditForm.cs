/*
 * Binds a card edit dialog to VipDealIntegralStoreEditAction. Card details, balances, a photo,
 * several labels, the DealIntegral number box, a memo and buttons are fetched by name into fields,
 * and the OK and Cancel buttons are fetched into locals. Only these reach the action: the Closing
 * event, the photo click, DealIntegral's change and focus loss, Help, and OK and Cancel. The text
 * boxes and labels get no handlers here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other.VipCard
{
    public class VipDealIntegralStoreEditForm : Form
    {
        /// <summary>
        /// limit, limittype, CardId and PageStatus are hidden fields with no handlers attached
        /// here.
        /// </summary>
        internal HiddenField limit;
        internal HiddenField limittype;
        internal HiddenField CardId;
        internal HiddenField PageStatus;
        internal TextEdit Cardno;
        internal TextEdit CardTypeName;
        internal TextEdit HolderName;
        internal TextEdit HolderID;
        internal TextEdit HolderTel;
        internal NumberEdit NowIntegralQty;
        internal NumberEdit CanUsed;
        internal Galbenia.Windows.Controls.Image ImagePhoto;
        internal Galbenia.Windows.Controls.Label Hint;
        internal Galbenia.Windows.Controls.Label CurSave;
        internal GraspControls.GraspXWSelectorEdit Etype;
        /// <summary>
        /// DealIntegral has one handler for two events. OnChangeDealIntegral runs on each Change
        /// and again when the box loses focus, so it can run twice for a single edit, and a second
        /// run over the same value must leave the labels it updates unchanged.
        /// </summary>
        internal NumberEdit DealIntegral;
        internal Galbenia.Windows.Controls.Label IntegralLast;
        internal Galbenia.Windows.Controls.Label DealDate;
        internal Galbenia.Windows.Controls.Label DealStore;
        internal Galbenia.Windows.Controls.Label StoreLast;
        internal MemoEdit Coment;
        internal GraspControls.GraspButton Help;
        /// <summary>
        /// XWPrint and PrintReport are looked up but not wired in this method.
        /// </summary>
        internal GraspControls.GraspXWPrintButton XWPrint;
        internal ReportAction PrintReport;
        protected override void InitializeAction()
        {
            this.limit = GetControl<HiddenField>("limit");
            this.limittype = GetControl<HiddenField>("limittype");
            this.CardId = GetControl<HiddenField>("CardId");
            this.PageStatus = GetControl<HiddenField>("PageStatus");
            this.Cardno = GetControl<TextEdit>("Cardno");
            this.CardTypeName = GetControl<TextEdit>("CardTypeName");
            this.HolderName = GetControl<TextEdit>("HolderName");
            this.HolderID = GetControl<TextEdit>("HolderID");
            this.HolderTel = GetControl<TextEdit>("HolderTel");
            this.NowIntegralQty = GetControl<NumberEdit>("NowIntegralQty");
            this.CanUsed = GetControl<NumberEdit>("CanUsed");
            this.ImagePhoto = GetControl<Galbenia.Windows.Controls.Image>("ImagePhoto");
            this.Hint = GetControl<Galbenia.Windows.Controls.Label>("Hint");
            this.CurSave = GetControl<Galbenia.Windows.Controls.Label>("CurSave");
            this.Etype = GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.DealIntegral = GetControl<NumberEdit>("DealIntegral");
            this.IntegralLast = GetControl<Galbenia.Windows.Controls.Label>("IntegralLast");
            this.DealDate = GetControl<Galbenia.Windows.Controls.Label>("DealDate");
            this.DealStore = GetControl<Galbenia.Windows.Controls.Label>("DealStore");
            this.StoreLast = GetControl<Galbenia.Windows.Controls.Label>("StoreLast");
            this.Coment = GetControl<MemoEdit>("Coment");
            this.Help = GetControl<GraspControls.GraspButton>("Help");
            this.XWPrint = GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            this.PrintReport = GetControl<ReportAction>("PrintReport");
            // The OK and Cancel buttons are kept only as locals, because their one use is the two
            // Click bindings below.
            GraspControls.GraspOkButton __graspOkButton1 = GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            GraspControls.GraspCancelButton __graspCancelButton1 = GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
            // The cast throws InvalidCastException unless Action is a
            // VipDealIntegralStoreEditAction.
            VipDealIntegralStoreEditAction action = (VipDealIntegralStoreEditAction)Action;
            // DoClosing receives CancelEventArgs on Closing and can set its Cancel flag.
            this.Closing += new EventHandler<CancelEventArgs>(action.DoClosing);
            this.ImagePhoto.Click += new EventHandler(action.OnImageClick);
            this.DealIntegral.Change += new EventHandler(action.OnChangeDealIntegral);
            this.DealIntegral.LostFocus += new EventHandler(action.OnChangeDealIntegral);
            this.Help.Click += new EventHandler(action.DoHelp);
            __graspOkButton1.Click += new EventHandler(action.DoOK);
            // The Cancel click goes to DoCancle, which is a different handler from the Closing
            // one, so clicking Cancel and closing the window can run different code.
            __graspCancelButton1.Click += new EventHandler(action.DoCancle);
        }
    }
}
