/*
 * Binds a detail form to TEBankStatementDetailAction. Two hidden fields and four labels hold
 * header values, and a grid, a print button and a ReportAction are kept in fields. Four buttons
 * drive the action: the button held in a local calls doFilter, and Add, Modify and Delete call
 * doAdd, doModify and doDelete.
 */
namespace CarpaClient.Teller {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class TEBankStatementDetailForm : Form {
        
        /// <summary>
        /// The hidden fields and labels get no handlers here; whatever fills them does so outside
        /// InitializeAction.
        /// </summary>
        internal HiddenField Stype;
        internal HiddenField BankAccount;
        internal Label Sfullname;
        internal Label BAfullname;
        internal Label BankAccountNo;
        internal Label Afullname;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// acReport is fetched with the same GetControl call used for visible controls.
        /// </summary>
        internal ReportAction acReport;
        internal Button Add;
        internal Button Modify;
        internal Button Delete;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Stype = base.GetControl<HiddenField>("Stype");
            this.BankAccount = base.GetControl<HiddenField>("BankAccount");
            this.Sfullname = base.GetControl<Label>("Sfullname");
            this.BAfullname = base.GetControl<Label>("BAfullname");
            this.BankAccountNo = base.GetControl<Label>("BankAccountNo");
            this.Afullname = base.GetControl<Label>("Afullname");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            // __button1 is held only in a local for its Click subscription to doFilter.
            Button __button1 = base.GetControl<Button>("__button1");
            this.Add = base.GetControl<Button>("Add");
            this.Modify = base.GetControl<Button>("Modify");
            this.Delete = base.GetControl<Button>("Delete");
            // The cast throws InvalidCastException unless Action is a TEBankStatementDetailAction.
            TEBankStatementDetailAction action = ((TEBankStatementDetailAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doFilter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Add)).Click += new System.EventHandler(action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Modify)).Click += new System.EventHandler(action.doModify);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.Delete)).Click += new System.EventHandler(action.doDelete);
        }
    }
}
