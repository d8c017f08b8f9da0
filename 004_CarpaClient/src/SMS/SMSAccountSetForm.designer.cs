using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.SMS {
    
    
    public partial class SMSAccountSetForm : Form {
        
        internal HiddenField ReChargeStr;
        
        internal GraspTextEdit Account;
        
        internal PasswordEdit Password;
        
        internal GraspDropDownEdit Signature;
        
        internal GraspButton btnGetSign;
        
        internal Galbenia.Windows.Controls.Label UserName;
        
        internal Galbenia.Windows.Controls.Label Balance;
        
        internal Galbenia.Windows.Controls.Label UseTotal;
        
        internal GraspButton btnRegist;
        
        internal GraspButton btnLink;
        
        internal GraspButton btnRecharge;
        
        internal GraspButton btnHelp;
        
        internal GraspButton btnAddSign;
        
        internal GraspButton btnReset;
        
        internal GraspButton btnConfirm;
        
        internal CancelButton Cancel;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.ReChargeStr = this.GetControl<HiddenField>("ReChargeStr");
            this.Account = this.GetControl<GraspTextEdit>("Account");
            this.Password = this.GetControl<PasswordEdit>("Password");
            this.Signature = this.GetControl<GraspDropDownEdit>("Signature");
            this.btnGetSign = this.GetControl<GraspButton>("btnGetSign");
            this.UserName = this.GetControl<Galbenia.Windows.Controls.Label>("UserName");
            this.Balance = this.GetControl<Galbenia.Windows.Controls.Label>("Balance");
            this.UseTotal = this.GetControl<Galbenia.Windows.Controls.Label>("UseTotal");
            this.btnRegist = this.GetControl<GraspButton>("btnRegist");
            this.btnLink = this.GetControl<GraspButton>("btnLink");
            this.btnRecharge = this.GetControl<GraspButton>("btnRecharge");
            this.btnHelp = this.GetControl<GraspButton>("btnHelp");
            this.btnAddSign = this.GetControl<GraspButton>("btnAddSign");
            this.btnReset = this.GetControl<GraspButton>("btnReset");
            this.btnConfirm = this.GetControl<GraspButton>("btnConfirm");
            this.Cancel = this.GetControl<CancelButton>("Cancel");
            Hotkey hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            Hotkey hotkey2 = this.GetControl<Hotkey>("__hotkey2");
            SMSAccountSetAction action = ((SMSAccountSetAction)(this.Action));
            this.btnGetSign.Click += new System.EventHandler(action.DoGetSigntClick);
            this.btnRegist.Click += new System.EventHandler(action.DoRegistClick);
            this.btnLink.Click += new System.EventHandler(action.DoLinkClick);
            this.btnRecharge.Click += new System.EventHandler(action.btnRechargeClick);
            this.btnHelp.Click += new System.EventHandler(action.DoHelpClick);
            this.btnAddSign.Click += new System.EventHandler(action.DoAddSignClick);
            this.btnReset.Click += new System.EventHandler(action.DoResetClick);
            this.btnConfirm.Click += new System.EventHandler(action.DoConfirmClick);
            hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
            hotkey2.Execute += new System.EventHandler(action.DoAltC);
        }
    }
}
