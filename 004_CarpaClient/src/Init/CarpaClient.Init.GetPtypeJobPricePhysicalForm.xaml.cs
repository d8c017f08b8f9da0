/*
 * Wires a form for entering a quantity, an out-of-factory date, a job number, an end date and a
 * second quantity, and sends its events to GetPtypeJobPricePhysicalAction. Loaded goes to
 * DoFormLoaded. Qty and OutFactoryDate each report changes to their own handler, so the action is
 * told when those two values change. JobNumber, UsefulEndDate and PgQty get no handler here. The
 * three buttons, AuxiliaryQty, MxmInput and Confirm, each go to their own click handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Init;
using CarpaClient.Common;
using CarpaClient.Finance;

namespace CarpaClient.Init
{
    public class GetPtypeJobPricePhysicalForm : Form
    {
        internal Galbenia.Windows.Controls.Label TitleLabel;
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        internal Galbenia.Windows.Controls.DateEdit OutFactoryDate;
        internal GraspControls.GraspTextEdit JobNumber;
        internal Galbenia.Windows.Controls.DateCustomEdit UsefulEndDate;
        internal Galbenia.Windows.Controls.NumberEdit PgQty;
        internal GraspControls.GraspButton AuxiliaryQty;
        internal GraspControls.GraspButton MxmInput;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TitleLabel = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLabel");this.Qty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");this.OutFactoryDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("OutFactoryDate");this.JobNumber = base.GetControl<GraspControls.GraspTextEdit>("JobNumber");this.UsefulEndDate = base.GetControl<Galbenia.Windows.Controls.DateCustomEdit>("UsefulEndDate");this.PgQty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("PgQty");this.AuxiliaryQty = base.GetControl<GraspControls.GraspButton>("AuxiliaryQty");this.MxmInput = base.GetControl<GraspControls.GraspButton>("MxmInput");this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            GetPtypeJobPricePhysicalAction action = (GetPtypeJobPricePhysicalAction)this.Action;
            this.Loaded += new EventHandler(action.DoFormLoaded);
            // Only Qty and OutFactoryDate are hooked for changes. A value entered in PgQty,
            // JobNumber or UsefulEndDate reaches the action only when the action reads that field
            // itself.
            this.Qty.Change += new EventHandler(action.DoQtyChanged);
            this.OutFactoryDate.Change += new EventHandler(action.DoOutFactoryDateChanged);
            // Each button has its own handler, so changing what one button does never touches the
            // others.
            this.AuxiliaryQty.Click += new EventHandler(action.DoAuxiliaryQtyClick);
            this.MxmInput.Click += new EventHandler(action.DoMxmInputClick);
            this.Confirm.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}
