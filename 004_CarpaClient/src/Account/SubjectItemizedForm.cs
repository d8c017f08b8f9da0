/*
 * Binds this form's title label, its text labels for branch, period, bill date and voucher name,
 * number and total, its grid and its print button. It then routes two events to
 * SubjectItemizedAction: the grid's row rendering and the query button's click. btnPrint is only
 * fetched and stored, and no handler is attached to it here.
 */
using SelneFen.Account;
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    public class SubjectItemizedForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label Title;
        
        internal Galbenia.Windows.Controls.TextLabel branch;
        
        internal Galbenia.Windows.Controls.TextLabel period;
        
        internal Galbenia.Windows.Controls.TextLabel billdatetime;
        
        internal Galbenia.Windows.Controls.TextLabel VoucherName;
        
        internal Galbenia.Windows.Controls.TextLabel VoucherNumber;
        
        internal Galbenia.Windows.Controls.TextLabel VoucherTotal;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Title = this.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.branch = this.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
            this.period = this.GetControl<Galbenia.Windows.Controls.TextLabel>("period");
            this.billdatetime = this.GetControl<Galbenia.Windows.Controls.TextLabel>("billdatetime");
            this.VoucherName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("VoucherName");
            this.VoucherNumber = this.GetControl<Galbenia.Windows.Controls.TextLabel>("VoucherNumber");
            this.VoucherTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("VoucherTotal");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // __button1 is a local because only its Click subscription uses it.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SubjectItemizedAction __action = ((SubjectItemizedAction)(this.Action));
            // doRendering receives DataGridRowRenderingEventArgs from the grid, while DoQuery on
            // the button takes plain EventArgs, so the two methods have different parameter types.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRendering);
            __button1.Click += new System.EventHandler(__action.DoQuery);
        }
    }
}

#pragma warning restore 1591
