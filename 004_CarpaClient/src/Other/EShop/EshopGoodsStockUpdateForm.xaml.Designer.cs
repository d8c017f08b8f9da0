namespace CarpaClient.Other.EShop {
    using System;
    
    
    /// <summary>
    /// EshopGoodsStockUpdateForm 的组件。
    /// </summary>
    public partial class EshopGoodsStockUpdateForm {
        
        
        /// <summary>
        /// 初始化生成的代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.ShopName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ShopName");
            this.GoodsClass = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("GoodsClass");
            this.GoodsState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("GoodsState");
            this.StockName = this.GetControl<GraspControls.GraspXWSelectorEdit>("StockName");
            this.GoodsName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("GoodsName");
            this.GoodsCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("GoodsCode");
            this.Query = this.GetControl<GraspControls.GraspButton>("Query");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.NoZero = this.GetControl<Galbenia.Windows.Controls.CheckBox>("NoZero");
            this.UpdataCount = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("UpdataCount");
            this.BottomLeft = this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft");
            this.ChoseAll = this.GetControl<GraspControls.GraspButton>("ChoseAll");
            this.Update = this.GetControl<GraspControls.GraspButton>("Update");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            EshopGoodsStockUpdateAction action = (EshopGoodsStockUpdateAction)this.Action;
            this.Loading += new System.EventHandler(action.DoFormLoading);
            this.ShopName.Change += new System.EventHandler(action.DoShopNameChange);
            this.Query.Click += new System.EventHandler(action.DoQuery);
            this.UpdataCount.Change += new System.EventHandler(action.DoUpdataCountChange);
            this.ChoseAll.Click += new System.EventHandler(action.DoChoseAll);
            this.Update.Click += new System.EventHandler(action.DoUpdate);
        }
    }
}
