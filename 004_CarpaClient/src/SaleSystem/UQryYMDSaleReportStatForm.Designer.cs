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
    
    public class UQryYMDSaleReportStatForm : Form
    {
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sKtype;
        
        internal CheckBox ifqtyzero;
        
        internal XWGrid grid;
        
        internal Button btnShowMonth;
        
        internal Button btnShowDay;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.ifqtyzero = base.GetControl<CheckBox>("ifqtyzero");
            Button @__button1;
            @__button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnShowMonth = base.GetControl<Button>("btnShowMonth");
            this.btnShowDay = base.GetControl<Button>("btnShowDay");
            UQryYMDSaleReportStatAction action = ((UQryYMDSaleReportStatAction)(base.Action));
            @__button1.Click += new System.EventHandler(action.doStat);
            this.btnShowMonth.Click += new System.EventHandler(action.doShowMonth);
            this.btnShowDay.Click += new System.EventHandler(action.doShowDay);
        }
    }
}
