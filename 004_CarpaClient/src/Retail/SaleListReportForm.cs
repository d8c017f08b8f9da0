/*
 * Binds the controls of a sales list report form to typed fields and wires a single handler on a
 * SaleListReportAction. InitializeAction fetches each control by name, including the date range,
 * the XWSelectorEdit filters, Employee and the result grid. It then casts Action and attaches
 * DoStat to the first button's Click. No event on the grid or on any filter is subscribed, so the
 * only way this form starts work is that button.
 */
namespace CarpaClient.Retail {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class SaleListReportForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel SaleListReportTitle;
        
        internal Galbenia.Windows.Controls.Label SaleTitle;
        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal Galbenia.Windows.Controls.DateEdit startDate;
        
        internal Galbenia.Windows.Controls.DateEdit endDate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.SaleListReportTitle = base.GetControl<Galbenia.Windows.Controls.HPanel>("SaleListReportTitle");
            this.SaleTitle = base.GetControl<Galbenia.Windows.Controls.Label>("SaleTitle");
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.sOPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOPtype");
            this.sOCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOCtype");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            // The stat button lives only in this local variable and is not kept as a field.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The cast throws InvalidCastException when Action is not a SaleListReportAction.
            SaleListReportAction act = ((SaleListReportAction)(this.Action));
            // The handler is spelled DoStat with a capital D, while other forms use doStat.
            // Renaming it in the action must keep the exact casing referenced here.
            __button1.Click += new System.EventHandler(act.DoStat);
        }
    }
}
