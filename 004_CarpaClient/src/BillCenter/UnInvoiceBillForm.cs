/*
 * Looks up four labels and a grid by name and stores them in internal fields. Unlike its
 * neighbours, it attaches no event handlers in InitializeAction.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.BillCenter
{
    public class UnInvoiceBillForm : Form
    {
        internal Label StartDate;

        internal Label Enddate;

        internal Label cfullname;

        internal Label bfullname;

        internal XWGrid grid;

        /// <summary>
        /// The cast of base.Action throws InvalidCastException if this form is paired with an
        /// action other than UnInvoiceBillAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.StartDate = base.GetControl<Label>("StartDate");
            this.Enddate = base.GetControl<Label>("Enddate");
            this.cfullname = base.GetControl<Label>("cfullname");
            this.bfullname = base.GetControl<Label>("bfullname");
            this.grid = base.GetControl<XWGrid>("grid");
            UnInvoiceBillAction action = (UnInvoiceBillAction)base.Action;
        }
    }
}
