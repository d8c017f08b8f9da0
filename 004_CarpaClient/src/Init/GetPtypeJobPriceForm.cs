/*
 * Connects a dialog holding quantity, price and total number edits, two dates, a job number text
 * and three buttons to a GetPtypeJobPriceAction taken from the form's Action. Qty, Price and Total
 * each have their own Change handler and share one GotFocus handler. The Loaded event, the
 * OutFactoryDate change and each of the three buttons have one handler apiece. UsefulEndDate,
 * JobNumber, PgQty, the title and the two spacers get no handlers and are reached only through the
 * fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Init
{
    public class GetPtypeJobPriceForm : Form
    {
        internal Galbenia.Windows.Controls.Label TitleLabel;
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        /// <summary>
        /// PriceSp and TotalSp are spacers kept as fields, so code outside this method can reach
        /// them along with Price and Total.
        /// </summary>
        internal Galbenia.Windows.Controls.VSpacer PriceSp;
        internal Galbenia.Windows.Controls.NumberEdit Price;
        internal Galbenia.Windows.Controls.VSpacer TotalSp;
        internal Galbenia.Windows.Controls.NumberEdit Total;
        internal Galbenia.Windows.Controls.DateEdit OutFactoryDate;
        internal GraspControls.GraspTextEdit JobNumber;
        /// <summary>
        /// UsefulEndDate is a DateCustomEdit, unlike OutFactoryDate, which is a DateEdit, and it
        /// gets no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateCustomEdit UsefulEndDate;
        internal Galbenia.Windows.Controls.NumberEdit PgQty;
        internal GraspControls.GraspButton AuxiliaryQty;
        internal GraspControls.GraspButton MxmInput;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.TitleLabel = this.GetControl<Galbenia.Windows.Controls.Label>("TitleLabel");
            this.Qty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");
            this.PriceSp = this.GetControl<Galbenia.Windows.Controls.VSpacer>("PriceSp");
            this.Price = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Price");
            this.TotalSp = this.GetControl<Galbenia.Windows.Controls.VSpacer>("TotalSp");
            this.Total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.OutFactoryDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("OutFactoryDate");
            this.JobNumber = this.GetControl<GraspControls.GraspTextEdit>("JobNumber");
            this.UsefulEndDate = this.GetControl<Galbenia.Windows.Controls.DateCustomEdit>("UsefulEndDate");
            this.PgQty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("PgQty");
            this.AuxiliaryQty = this.GetControl<GraspControls.GraspButton>("AuxiliaryQty");
            this.MxmInput = this.GetControl<GraspControls.GraspButton>("MxmInput");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");

            GetPtypeJobPriceAction action = (GetPtypeJobPriceAction)this.Action;
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            this.Qty.Change += new System.EventHandler(action.DoQtyChanged);
            // One focus handler, DoGotFocus, serves Qty, Price and Total, so it has to work out
            // from its arguments which of the three gained focus.
            this.Qty.GotFocus += new System.EventHandler(action.DoGotFocus);
            // Each of the three numbers has a Change handler of its own. Whether a value that one
            // handler writes into another of them raises that control's Change is up to the
            // NumberEdit control, not this method.
            this.Price.Change += new System.EventHandler(action.DoPriceChanged);
            this.Price.GotFocus += new System.EventHandler(action.DoGotFocus);
            this.Total.Change += new System.EventHandler(action.DoTotalChanged);
            this.Total.GotFocus += new System.EventHandler(action.DoGotFocus);
            // OutFactoryDate has a change handler, while the other date, UsefulEndDate, has none
            // here.
            this.OutFactoryDate.Change += new System.EventHandler(action.DoOutFactoryDateChanged);
            this.AuxiliaryQty.Click += new System.EventHandler(action.DoAuxiliaryQtyClick);
            this.MxmInput.Click += new System.EventHandler(action.DoMxmInputClick);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
