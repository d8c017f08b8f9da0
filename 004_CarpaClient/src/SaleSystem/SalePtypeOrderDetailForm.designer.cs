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
    /// 类CarpaClient.SaleSystem.SalePtypeOrderDetailForm 的摘要说明。
    /// </summary>
    public class SalePtypeOrderDetailForm : Form {
        
        internal HPanel BranchGroup;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DateEdit jhstartdate;
        
        internal DateEdit jhenddate;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sBtype;
        
        internal DropDownEdit OpID1;
        
        internal XWSelectorEdit Employee;
        
        internal DropDownEdit Filter;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        internal RadioButtonList rblDisplayMode;
        
        internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
        
        internal CarpaClient.Controls.DressGrid grid;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jhstartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhenddate");
            this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.OpID1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpID1");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.sOParenttype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.rblDisplayMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            this.DressGridShowTotal = this.GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<CarpaClient.Controls.DressGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SalePtypeOrderDetailAction action = ((SalePtypeOrderDetailAction)(this.Action));
            this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
            this.DressGridShowTotal.Change += new System.EventHandler(action.DoDressGridShowTotal);
            __button1.Click += new System.EventHandler(action.doStat);
            __button2.Click += new System.EventHandler(action.ShowBtypeOrder);
        }
    }
}
