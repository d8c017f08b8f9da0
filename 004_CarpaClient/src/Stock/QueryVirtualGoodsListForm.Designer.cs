namespace CarpaClient.Stock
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
    
    
    public class QueryVirtualGoodsListForm : Form
    {
        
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
        
        internal XWSelectorEdit Branch;
        
        internal SelectorEdit mKtype;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sOtype1;
        
        internal XWSelectorEdit sOtype2;
        
        internal XWSelectorEdit sOtype3;
        
        internal XWSelectorEdit sOtype4;
        
        internal XWSelectorEdit sOtype5;
        
        internal XWSelectorEdit sOtype6;
        
        internal XWSelectorEdit sOtype7;
        
        internal XWSelectorEdit sOtype8;
        
        internal DropDownEdit ConfigOption;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = base.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<HiddenField>("otypeParentId4");
            this.otypeParentId5 = base.GetControl<HiddenField>("otypeParentId5");
            this.otypeParentId6 = base.GetControl<HiddenField>("otypeParentId6");
            this.otypeParentId7 = base.GetControl<HiddenField>("otypeParentId7");
            this.otypeParentId8 = base.GetControl<HiddenField>("otypeParentId8");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.mKtype = base.GetControl<SelectorEdit>("mKtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            this.ConfigOption = base.GetControl<DropDownEdit>("ConfigOption");
            Button @__button1;
            @__button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button @__button2;
            @__button2 = base.GetControl<Button>("__button2");
            QueryVirtualGoodsListAction action = ((QueryVirtualGoodsListAction)(base.Action));
            this.mKtype.ButtonClick += new System.EventHandler(action.doKtypeClick);
            @__button1.Click += new System.EventHandler(action.ShowData);
            @__button2.Click += new System.EventHandler(action.DraftConfig);
        }
    }
}
