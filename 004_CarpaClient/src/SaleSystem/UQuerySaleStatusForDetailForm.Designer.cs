using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;


namespace CarpaClient.SaleSystem {
    /// <summary>
    /// 销售明细表
    /// </summary>
    public class UQuerySaleStatusForDetailForm : Galbenia.Windows.Controls.Form {

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;

        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;

        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;

        
        internal Galbenia.Windows.Controls.DateEdit startdate;

        
        internal Galbenia.Windows.Controls.DateEdit enddate;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;

        
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sEtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sDtype;

        
        internal Galbenia.Windows.Controls.DropDownEdit iPriceType;

        
        internal Galbenia.Windows.Controls.DropDownEdit qtytype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;

        
        internal Galbenia.Windows.Controls.DropDownEdit OpTypeID;

        
        internal Galbenia.Windows.Controls.DropDownEdit OpID;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;

        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;

        internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;

        
        internal CarpaClient.Controls.DressGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.otypeParentId1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.otypeParentId5 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            this.otypeParentId6 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            this.otypeParentId7 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            this.otypeParentId8 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.rblDisplayMode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.sEtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sEtype");
            this.sDtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sDtype");
            this.iPriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("iPriceType");
            this.qtytype = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("qtytype");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.OpTypeID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpTypeID");
            this.OpID = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpID");
            this.sOtype5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            Galbenia.Windows.Controls.Button btn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.DressGridShowTotal = base.GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            this.grid = base.GetControl<CarpaClient.Controls.DressGrid>("grid");
            
            UQuerySaleStatusForDetailAction action = ((UQuerySaleStatusForDetailAction)(this.Action));
            rblDisplayMode.Change += action.DoChangeDisplayMode;
            OpTypeID.Change += action.doOpTypeChange;
            btn.Click += action.doStat;
            DressGridShowTotal.Change += action.DoDressGridShowTotal;
        }
    }
}
