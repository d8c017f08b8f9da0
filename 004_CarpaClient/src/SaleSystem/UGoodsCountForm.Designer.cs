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
    
    public class UGoodsCountForm : Form
    {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sBtype;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit Dtype;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        internal DropDownEdit iPriceType;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Dtype = base.GetControl<XWSelectorEdit>("Dtype");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.iPriceType = base.GetControl<DropDownEdit>("iPriceType");
            Button @__button1;
            @__button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button @__button2;
            @__button2 = base.GetControl<Button>("__button2");
            Button @__button3;
            @__button3 = base.GetControl<Button>("__button3");
            UGoodsCountAction action = ((UGoodsCountAction)(base.Action));
            @__button1.Click += new System.EventHandler(action.doStat);
            @__button2.Click += new System.EventHandler(action.ShowList);
            @__button3.Click += new System.EventHandler(action.ShowDetail);
        }
    }
}
