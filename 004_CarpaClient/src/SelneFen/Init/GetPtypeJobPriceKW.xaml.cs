/*
 * Wires a quantity, price and total entry form to a GetPtypeJobPriceKWAction. Controls are fetched
 * by name into fields, and then the Loaded event, the three number edits, the out-factory date and
 * two buttons are subscribed. Qty, Price and Total each raise their own change handler but share
 * one focus handler, so that focus handler can tell them apart only by its sender.
 */
using CarpaClient.Init;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using System.Diagnostics;
using GraspControls;

namespace SelneFen.Init
{
    public class GetPtypeJobPriceKWForm : Form
    {
        internal Galbenia.Windows.Controls.Label TitleLabel;
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        /// <summary>
        /// The spacers are stored as fields, though no event uses them in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.VSpacer PriceSp;
        internal Galbenia.Windows.Controls.NumberEdit Price;
        internal Galbenia.Windows.Controls.VSpacer TotalSp;
        internal Galbenia.Windows.Controls.NumberEdit Total;
        internal Galbenia.Windows.Controls.DateEdit OutFactoryDate;
        internal GraspControls.GraspTextEdit JobNumber;
        internal Galbenia.Windows.Controls.DateCustomEdit UsefulEndDate;
        internal GraspControls.GraspButton AuxiliaryQty;
        internal GraspControls.GraspButton Confirm;

        /// <summary>
        /// DebuggerNonUserCode lets the debugger step over this wiring. Field lookups come before
        /// the subscriptions that use those fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.TitleLabel = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLabel");
            this.Qty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");
            this.PriceSp = base.GetControl<Galbenia.Windows.Controls.VSpacer>("PriceSp");
            this.Price = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Price");
            this.TotalSp = base.GetControl<Galbenia.Windows.Controls.VSpacer>("TotalSp");
            this.Total = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.OutFactoryDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("OutFactoryDate");
            this.JobNumber = base.GetControl<GraspControls.GraspTextEdit>("JobNumber");
            this.UsefulEndDate = base.GetControl<Galbenia.Windows.Controls.DateCustomEdit>("UsefulEndDate");
            this.AuxiliaryQty = base.GetControl<GraspControls.GraspButton>("AuxiliaryQty");
            this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            // If Action is not a GetPtypeJobPriceKWAction this cast throws before Loaded or any
            // control event is attached.
            GetPtypeJobPriceKWAction @__action = ((GetPtypeJobPriceKWAction)(this.Action));
            this.Loaded += new System.EventHandler(@__action.DoFormLoaded);
            // Qty, Price and Total follow the same pattern: Change goes to a handler for that
            // field alone, and GotFocus goes to the shared DoGotFocus.
            this.Qty.Change += new System.EventHandler(@__action.DoQtyChanged);
            this.Qty.GotFocus += new System.EventHandler(@__action.DoGotFocus);
            this.Price.Change += new System.EventHandler(@__action.DoPriceChanged);
            this.Price.GotFocus += new System.EventHandler(@__action.DoGotFocus);
            this.Total.Change += new System.EventHandler(@__action.DoTotalChanged);
            this.Total.GotFocus += new System.EventHandler(@__action.DoGotFocus);
            // Only OutFactoryDate gets a change handler, while UsefulEndDate and JobNumber are
            // stored with none.
            this.OutFactoryDate.Change += new System.EventHandler(@__action.DoOutFactoryDateChanged);
            this.AuxiliaryQty.Click += new System.EventHandler(@__action.DoAuxiliaryQtyClick);
            this.Confirm.Click += new System.EventHandler(@__action.DoConfirmClick);
        }
    }
}
