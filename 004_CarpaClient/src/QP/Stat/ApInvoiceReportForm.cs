/*
 * Looks up the form's grid control by name into a field and casts the form's action to
 * `ApInvoiceReportAction` when the action initializes.
 */
namespace CarpaClient.QP.Stat
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class ApInvoiceReportForm : Form
    {
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            ApInvoiceReportAction action = (ApInvoiceReportAction) base.Action;
        }
    }
}
