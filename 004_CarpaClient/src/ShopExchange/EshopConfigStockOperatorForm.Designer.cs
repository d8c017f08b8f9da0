namespace CarpaClient.ShopExchange {
    
    
    public class EshopConfigStockOperatorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid gridk;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.gridk = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridk");
            Galbenia.Windows.Controls.MultiSelectColumn 卍gridk卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridk卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.ShopExchange.EshopConfigStockOperatorAction __action_temp = ((CarpaClient.ShopExchange.EshopConfigStockOperatorAction)(this.Action));
            卍gridk卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action_temp.SelectChange1);
            __button1.Click += new System.EventHandler(__action_temp.doUpload);
        }
    }
}
