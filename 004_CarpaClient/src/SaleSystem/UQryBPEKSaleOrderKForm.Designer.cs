using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;


namespace CarpaClient.SaleSystem {
    /// <summary>
    /// 订单明细查询表
    /// </summary>
    public class UQryBPEKSaleOrderKForm : Galbenia.Windows.Controls.Form {
        
        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;

        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;

        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;

        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;

        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        internal Galbenia.Windows.Controls.Button btnMx;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Galbenia.Windows.Controls.Button btn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            
            UQryBPEKSaleOrderKAction action = ((UQryBPEKSaleOrderKAction)(this.Action));
            btn.Click += action.doStat;
            btnMx.Click += action.doShowLine;
        }
    }
}
