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
    using CarpaClient.Controls;
    
    public class QryComGoodsStockDetailForm : Form
    {
        
        internal HiddenField otypeParentId1;
        
        internal HiddenField otypeParentId2;
        
        internal HiddenField otypeParentId3;
        
        internal HiddenField otypeParentId4;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit mKtype;
        
        internal XWSelectorEdit sPtype;
        
        internal SelectorEdit Pgroup;
        
        internal CheckBox Showzero;
        
        internal XWSelectorEdit sCtype;
        
        internal XWSelectorEdit sWtype;
        
        internal XWSelectorEdit sOtype1;
        
        internal XWSelectorEdit sOtype2;
        
        internal RadioButtonList rblDisplayMode;
        
        internal XWSelectorEdit sOtype3;
        
        internal XWSelectorEdit sOtype4;
        
        internal DressGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = base.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<HiddenField>("otypeParentId4");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.mKtype = base.GetControl<XWSelectorEdit>("mKtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Pgroup = base.GetControl<SelectorEdit>("Pgroup");
            this.Showzero = base.GetControl<CheckBox>("Showzero");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            Button @__button1;
            @__button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<DressGrid>("grid");
            QryComGoodsStockDetailAction action = ((QryComGoodsStockDetailAction)(base.Action));
            this.sPtype.Change += new System.EventHandler(action.PtypeChange);
            this.Pgroup.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(action.SelectPgrop);
            this.Pgroup.Change += new System.EventHandler(action.PgroupChange);
            this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
            @__button1.Click += new System.EventHandler(action.ShowData);
        }
    }
}
