namespace CarpaClient.Stock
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
    /// 类CarpaClient.Stock.AllPowerChangeStatDetailForm 的摘要说明。
    /// </summary>
    public class AllPowerChangeStatDetailForm : Form {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal Galbenia.Windows.Controls.CheckBox RetailOrCost;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit mKtype;
        
        internal XWSelectorEdit sPtype;
        
        internal HiddenField ReplaceText;
        
        internal XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.RetailOrCost = this.GetControl<Galbenia.Windows.Controls.CheckBox>("RetailOrCost");
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.mKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.ReplaceText = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ReplaceText");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            AllPowerChangeStatDetailAction action = ((AllPowerChangeStatDetailAction)(this.Action));
            __button1.Click += new System.EventHandler(action.DetailAccount);
        }
    }
}
