namespace CarpaClient.SaleSystem
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa;
    using Galbenia.Windows.Controls;
    
    /// <summary>
    /// 类CarpaClient.SaleSystem.UQryUnsalableGoodsForm 的摘要说明。
    /// </summary>
    public class UQryUnsalableGoodsForm : Form {
        
        internal HiddenField mode;
        
        internal HPanel BranchGroup;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit sKtype;
        
        internal NumberEdit salenum;
        
        internal RadioButtonList changeSalePercentname;
        
        internal XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnCSMx;
        
        internal Galbenia.Windows.Controls.Button btnMx;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.mode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mode");
            this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Galbenia.Windows.Controls.RadioButtonList __radioButtonList1 = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("__radioButtonList1");
            this.salenum = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("salenum");
            this.changeSalePercentname = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("changeSalePercentname");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnCSMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnCSMx");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            UQryUnsalableGoodsAction action = ((UQryUnsalableGoodsAction)(this.Action));
            __radioButtonList1.Change += new System.EventHandler(action.doStat);
            this.changeSalePercentname.Change += new System.EventHandler(action.changeSalePercent);
            __button1.Click += new System.EventHandler(action.doStat);
            btnCSMx.Click += new System.EventHandler(action.doShowCSMX);
            btnMx.Click += new System.EventHandler(action.doShowMX);
        }
    }
}
