namespace CarpaClient.PH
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
    /// 类CarpaClient.PH.JMPHPtypeOrderForm 的摘要说明。
    /// </summary>
    public class JMPHPtypeOrderForm : Form {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DateEdit jhstartdate;
        
        internal DateEdit jhenddate;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        internal DropDownEdit FilterVCH;
        
        internal DropDownEdit Filter;
        
        internal DropDownEdit Opid1;
        
        internal DropDownEdit Opid3;
        
        internal XWGrid grid;
        
        internal XWPrevLayerButton btnPre;
        
        internal XWNextLayerButton btnNext;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jhstartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhenddate");
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sOParenttype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.FilterVCH = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FilterVCH");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.Opid1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            JMPHPtypeOrderAction action = ((JMPHPtypeOrderAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doStat);
            __button2.Click += new System.EventHandler(action.ShowList);
            __button3.Click += new System.EventHandler(action.ShowDetail);
            __button4.Click += new System.EventHandler(action.ShowBCtypeOrder);
        }
    }
}
