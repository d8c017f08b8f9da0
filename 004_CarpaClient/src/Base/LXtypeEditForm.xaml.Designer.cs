namespace CarpaClient.Base {
    using System;
    
    
    /// <summary>
    /// LXtypeEditForm 的组件。
    /// </summary>
    public partial class LXtypeEditForm {
        
        
        /// <summary>
        /// 初始化生成的代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.FullName = this.GetControl<GraspControls.GraspTextEdit>("FullName");
            this.UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
            this.IncreaseNumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            LXtypeEditAction action = (LXtypeEditAction)this.Action;
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
            __hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
            __hotkey2.Execute += new System.EventHandler(action.DoAltC);
        }
    }
}
