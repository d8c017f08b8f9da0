namespace CarpaClient.ShopExchange {
    
    
    public class EshopRegisterBindForm : Galbenia.Windows.Controls.Form {
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            Galbenia.Windows.Controls.Label __label1 = this.GetControl<Galbenia.Windows.Controls.Label>("__label1");
            Galbenia.Windows.Controls.PasswordEdit __passwordEdit1 = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("__passwordEdit1");
            Galbenia.Windows.Controls.Label __label2 = this.GetControl<Galbenia.Windows.Controls.Label>("__label2");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.ShopExchange.EshopRegisterBindAction __action_temp = ((CarpaClient.ShopExchange.EshopRegisterBindAction)(this.Action));
            this.Loaded += new System.EventHandler(__action_temp.Loaded);
            __label1.Click += new System.EventHandler(__action_temp.doRegister);
            __passwordEdit1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action_temp.EnterPress);
            __label2.Click += new System.EventHandler(__action_temp.doFindPassword);
            __button1.Click += new System.EventHandler(__action_temp.login);
            __button2.Click += new System.EventHandler(__action_temp.relogin);
        }
    }
}
