/*
 * Sets up the bill check result form. It stores a result label, a print button, a report action
 * control and an audit button, and the audit button's click goes to CheckBillResultAction.DoSave.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class CheckBillResultForm:Form
    {
        internal Label result;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// ra is fetched through GetControl like the visual controls, by the name "ra".
        /// </summary>
        internal ReportAction ra;
        internal Button auditBillProcess;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.result = this.GetControl<Label>("result");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.ra = this.GetControl<ReportAction>("ra");
            this.auditBillProcess = this.GetControl<Button>("auditBillProcess");
            CheckBillResultAction action = (CheckBillResultAction)this.Action;
            // The audit button's only hookup is DoSave; the print button and report action are
            // just stored.
            this.auditBillProcess.Click += new EventHandler(action.DoSave);
        }
    }
}
