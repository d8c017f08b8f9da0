using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.VipCard {
    
    
    public partial class VipPayFeeForm : Form {
        
        internal HiddenField limit;
        
        internal HiddenField limittype;
        
        internal HiddenField CardId;
        
        internal HiddenField WxMchid;
        
        internal Galbenia.Windows.Controls.Label Cardno;
        
        internal Galbenia.Windows.Controls.Label PayDate;
        
        internal Galbenia.Windows.Controls.Label CurSave;
        
        internal Galbenia.Windows.Controls.Label HolderName;
        
        internal GraspXWSelectorEdit Etype;
        
        internal Galbenia.Windows.Controls.Label AfterSave;
        
        internal Galbenia.Windows.Controls.Label ChargeTotal;
        
        internal GraspNumberEdit PayTotal;
        
        internal GraspXWSelectorEdit PayAccount;
        
        internal GraspNumberEdit YhTotal;
        
        internal GraspXWSelectorEdit YhAccount;
        
        internal GraspMemoEdit Comment;
        
        internal GraspXWPrintButton XWPrint;
        
        internal ReportAction PrintReport;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.CardId = this.GetControl<HiddenField>("CardId");
            this.WxMchid = this.GetControl<HiddenField>("WxMchid");
            this.Cardno = this.GetControl<Galbenia.Windows.Controls.Label>("Cardno");
            this.PayDate = this.GetControl<Galbenia.Windows.Controls.Label>("PayDate");
            this.CurSave = this.GetControl<Galbenia.Windows.Controls.Label>("CurSave");
            this.HolderName = this.GetControl<Galbenia.Windows.Controls.Label>("HolderName");
            this.Etype = this.GetControl<GraspXWSelectorEdit>("Etype");
            this.AfterSave = this.GetControl<Galbenia.Windows.Controls.Label>("AfterSave");
            this.ChargeTotal = this.GetControl<Galbenia.Windows.Controls.Label>("ChargeTotal");
            this.PayTotal = this.GetControl<GraspNumberEdit>("PayTotal");
            this.PayAccount = this.GetControl<GraspXWSelectorEdit>("PayAccount");
            this.YhTotal = this.GetControl<GraspNumberEdit>("YhTotal");
            this.YhAccount = this.GetControl<GraspXWSelectorEdit>("YhAccount");
            this.Comment = this.GetControl<GraspMemoEdit>("Comment");
            this.XWPrint = this.GetControl<GraspXWPrintButton>("XWPrint");
            this.PrintReport = this.GetControl<ReportAction>("PrintReport");
            GraspOkButton graspOkButton1 = this.GetControl<GraspOkButton>("__graspOkButton1");
            VipPayFeeAction action = ((VipPayFeeAction)(this.Action));
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoClosing);
            this.Loaded += new System.EventHandler(action.DoLoaded);
            this.PayTotal.Change += new System.EventHandler(action.OnChangePayTotal);
            this.PayTotal.LostFocus += new System.EventHandler(action.OnChangePayTotal);
            this.PayAccount.LostFocus += new System.EventHandler(action.OnLostFocusPayTotal);
            this.PayAccount.Change += new System.EventHandler(action.OnPayAccountChange);
            this.YhTotal.Change += new System.EventHandler(action.OnChangeYhTotal);
            this.YhAccount.LostFocus += new System.EventHandler(action.OnLostFocusYhAccount);
            graspOkButton1.Click += new System.EventHandler(action.DoOK);
        }
    }
}
