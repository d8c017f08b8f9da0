namespace CarpaClient.SaleSystem
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Ink;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public class UQueryRetailSaleForLineForm : Form
    {
        
        internal HiddenField otypeParentId1;
        
        internal HiddenField otypeParentId2;
        
        internal HiddenField otypeParentId3;
        
        internal HiddenField otypeParentId4;
        
        internal HPanel BranchGroup;
        
        internal CheckBox ifstop;
        
        internal CheckBox ifxiaopiao;
        
        internal CheckBox ifdraft;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sBtype;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        internal XWSelectorEdit sOtype1;
        
        internal XWSelectorEdit sOtype2;
        
        internal XWSelectorEdit sOtype3;
        
        internal XWSelectorEdit sOtype4;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = base.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<HiddenField>("otypeParentId4");
            this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
            this.ifstop = base.GetControl<CheckBox>("ifstop");
            this.ifxiaopiao = base.GetControl<CheckBox>("ifxiaopiao");
            this.ifdraft = base.GetControl<CheckBox>("ifdraft");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            Button @__button1;
            @__button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            UQueryRetailSaleForLineAction action = ((UQueryRetailSaleForLineAction)(base.Action));
            @__button1.Click += new System.EventHandler(action.doStat);
        }
    }
}
