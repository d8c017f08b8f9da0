namespace CarpaClient.Other.EShop {
    
    public partial class EShopOrderDownloadForm : Galbenia.Windows.Controls.Form {
        
        internal GraspControls.GraspDateEdit StartDate;
        
        internal Galbenia.Windows.Controls.TimeEdit StartTime;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal Galbenia.Windows.Controls.TimeEdit EndTime;
        
        internal Galbenia.Windows.Controls.VPanel Order;
        
        internal Galbenia.Windows.Controls.CheckBox Updata;
        
        internal Galbenia.Windows.Controls.CheckBox UpDataZero;
        
        internal Galbenia.Windows.Controls.RadioButton ALLStock;
        
        internal Galbenia.Windows.Controls.RadioButton ChoseStock;
        
        internal Galbenia.Windows.Controls.CheckBoxList KtypeData;
        
        internal GraspControls.GraspButton Download;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.StartDate = base.GetControl<GraspControls.GraspDateEdit>("StartDate");
            this.StartTime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("StartTime");
            this.EndDate = base.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.EndTime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("EndTime");
            this.Order = base.GetControl<Galbenia.Windows.Controls.VPanel>("Order");
            this.Updata = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Updata");
            this.UpDataZero = base.GetControl<Galbenia.Windows.Controls.CheckBox>("UpDataZero");
            this.ALLStock = base.GetControl<Galbenia.Windows.Controls.RadioButton>("ALLStock");
            this.ChoseStock = base.GetControl<Galbenia.Windows.Controls.RadioButton>("ChoseStock");
            this.KtypeData = base.GetControl<Galbenia.Windows.Controls.CheckBoxList>("KtypeData");
            this.Download = base.GetControl<GraspControls.GraspButton>("Download");
            EShopOrderDownloadAction action = ((EShopOrderDownloadAction)(this.Action));
            this.Updata.Change += new System.EventHandler(action.OnUpdataChange);
            this.ALLStock.Change += new System.EventHandler(action.OnChoseStockChange);
            this.ChoseStock.Change += new System.EventHandler(action.OnChoseStockChange);
            this.Download.Click += new System.EventHandler(action.DoDownload);
        }
    }
}
