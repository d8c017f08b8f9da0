/*
 * Wires an auditing detail form to an AuditingBillCxDetailAction. InitializeAction fetches the
 * controls by name, keeping three buttons only as locals. It then casts Action and routes grid
 * row, cell and mouse events and six button clicks to the action's handlers. auditBill and
 * reverseAudit go to doAuditBill and doUnAuditBill, so any change of audit state happens in the
 * action, not in this form.
 */
using CarpaClient.Auditing;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;


namespace SelneFen.Auditing
{
    public class AuditingBillCxDetailForm : Form
    {
        internal Label timeHint;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal Button auditBill;
        
        internal Button reverseAudit;
        
        internal Button auditHistory;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.timeHint = base.GetControl<Label>("timeHint");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            // __button1 to __button3 live only in these locals, so once this method returns, the
            // subscriptions below are the only link from those buttons to the action.
            Button __button1;
            Button __button2;
            Button __button3;
            AuditingBillCxDetailAction __act;
            __button1 = base.GetControl<Button>("__button1");
            __button2 = base.GetControl<Button>("__button2");
            __button3 = base.GetControl<Button>("__button3");
            this.auditBill = base.GetControl<Button>("auditBill");
            this.reverseAudit = base.GetControl<Button>("reverseAudit");
            this.auditHistory = base.GetControl<Button>("auditHistory");
            __act = ((AuditingBillCxDetailAction)(this.Action));
            // Every field must be assigned before its event is subscribed; a null field would
            // throw NullReferenceException at the +=.
            this.grid.RowDoubleClick += new System.EventHandler(__act.doRowDoubleClick);
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__act.doCellRending);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__act.doRowMouseEnter);
            __button1.Click += new System.EventHandler(__act.doShowBill);
            __button2.Click += new System.EventHandler(__act.doInput);
            __button3.Click += new System.EventHandler(__act.doSort);
            this.auditBill.Click += new System.EventHandler(__act.doAuditBill);
            this.reverseAudit.Click += new System.EventHandler(__act.doUnAuditBill);
            this.auditHistory.Click += new System.EventHandler(__act.doShowAuditHistory);
        }
    }
}
