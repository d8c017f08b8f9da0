using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;


namespace CarpaClient.SaleSystem {
    /// <summary>
    /// 销售明陈表
    /// </summary>
    public class USaleAnalyseForListForm : Galbenia.Windows.Controls.Form {

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;

        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;

        
        internal Galbenia.Windows.Controls.DateEdit startdate;

        
        internal Galbenia.Windows.Controls.DateEdit enddate;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;

        
        internal Galbenia.Windows.Controls.CheckBox ifstop;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;

        
        internal Galbenia.Windows.Controls.DropDownEdit OpTypeID;

        
        internal Galbenia.Windows.Controls.DropDownEdit OpID;


        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.otypeParentId1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.sVtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            this.Dtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.sOtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.ifstop = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ifstop");
            this.sOtype3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.OpTypeID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpTypeID");
            this.OpID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpID");
            Galbenia.Windows.Controls.Button btn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            
            USaleAnalyseForListAction action = ((USaleAnalyseForListAction)(this.Action));
            OpTypeID.Change += action.doOpTypeChange;
            btn.Click += action.doStat;
        }
    }
}
