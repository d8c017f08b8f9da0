/*
 * Fetches three labels, a grid, a spacer and two buttons by name and attaches handlers only to the
 * buttons, through CommissionReportListAction. The labels, grid and spacer are stored in fields
 * with no events wired here.
 */
namespace CarpaClient.AdvancedCommission {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
    
    
    public partial class CommissionReportListForm : Form {
        
        internal TextLabel stypeid;
        
        internal TextLabel sfullname;
        
        internal TextLabel date;
        
        internal XWGrid grid;
        
        internal HSpacer printPannel;
        
        internal Button btnJointBill;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stypeid");
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.date = this.GetControl<Galbenia.Windows.Controls.TextLabel>("date");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // Kept only in a local; its click runs doInput, while the named btnJointBill runs
            // doJointBill.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnJointBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnJointBill");
            CommissionReportListAction action = ((CommissionReportListAction)(this.Action));
            button1.Click += new System.EventHandler(action.doInput);
            this.btnJointBill.Click += new System.EventHandler(action.doJointBill);
        }
    }
}
