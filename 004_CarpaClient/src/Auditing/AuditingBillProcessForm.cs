/*
 * Connects a vertical panel, a grid, a horizontal panel holding a memo editor, and two buttons to
 * the AuditingBillProcessAction behind the form. InitializeAction looks up each control by name
 * and keeps four of them in fields. It holds the two buttons only as locals, wiring the first to
 * doAuditing and the second to doReverseAudit.
 */
#pragma warning disable 1591

namespace CarpaClient.Auditing
{
    
    
    /// <summary>
    /// AuditingBillProcessForm
    /// </summary>
    public class AuditingBillProcessForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "AuditingBillProcess/AuditingBillProcessForm.xwt"
        internal Galbenia.Windows.Controls.VPanel AuditProcess;
        #line default
        #line hidden
        
        #line 9 "AuditingBillProcess/AuditingBillProcessForm.xwt"
        internal Galbenia.Windows.Controls.XWGrid grid;
        #line default
        #line hidden
        
        #line 13 "AuditingBillProcess/AuditingBillProcessForm.xwt"
        internal Galbenia.Windows.Controls.HPanel AuditPannel;
        #line default
        #line hidden
        
        #line 15 "AuditingBillProcess/AuditingBillProcessForm.xwt"
        /// <summary>
        /// auditexplain gets no event handler in this form; the field only exposes the editor as a
        /// typed member.
        /// </summary>
        internal Galbenia.Windows.Controls.MemoEdit auditexplain;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.AuditProcess = this.GetControl<Galbenia.Windows.Controls.VPanel>("AuditProcess");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.AuditPannel = this.GetControl<Galbenia.Windows.Controls.HPanel>("AuditPannel");
            this.auditexplain = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("auditexplain");
            // The buttons are kept only as locals, so their Click subscriptions outlive this
            // method, but the controls themselves cannot be reached through form fields.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            global::CarpaClient.Auditing.AuditingBillProcessAction action = ((global::CarpaClient.Auditing.AuditingBillProcessAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doAuditing);
            __button2.Click += new System.EventHandler(action.doReverseAudit);
        }
        
        public AuditingBillProcessForm()
        {
        }
    }
}

#pragma warning restore 1591
