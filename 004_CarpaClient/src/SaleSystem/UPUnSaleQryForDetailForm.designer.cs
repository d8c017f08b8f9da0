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
    /// 类CarpaClient.SaleSystem.UPUnSaleQryForDetailForm 的摘要说明。
    /// </summary>
    public class UPUnSaleQryForDetailForm : Form {
        
        internal HiddenField otypeParentId1;
        
        internal HiddenField otypeParentId2;
        
        internal HiddenField otypeParentId3;
        
        internal HiddenField otypeParentId4;
        
        internal HiddenField otypeParentId5;
        
        internal HiddenField otypeParentId6;
        
        internal HiddenField otypeParentId7;
        
        internal HiddenField otypeParentId8;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sBtype;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit sCtype;
        
        internal XWSelectorEdit sWtype;
        
        internal XWSelectorEdit sOtype1;
        
        internal XWSelectorEdit sOtype2;
        
        internal XWSelectorEdit sOtype3;
        
        internal XWSelectorEdit sOtype4;
        
        internal XWSelectorEdit sOtype5;
        
        internal XWSelectorEdit sOtype6;
        
        internal XWSelectorEdit sOtype7;
        
        internal XWSelectorEdit sOtype8;
        
        internal XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.otypeParentId1 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.otypeParentId5 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            this.otypeParentId6 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            this.otypeParentId7 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            this.otypeParentId8 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sCtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOtype1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.sOtype5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            this.sOtype6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            this.sOtype7 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            this.sOtype8 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UPUnSaleQryForDetailAction action = ((UPUnSaleQryForDetailAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doStat);
        }
    }
}
