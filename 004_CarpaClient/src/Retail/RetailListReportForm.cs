/*
 * Binds the named controls of a retail list report form to typed fields and connects them to a
 * RetailListReportAction. InitializeAction looks up each control by its string name, then casts
 * the form's Action and subscribes three handlers. The first button runs doQuery, while a
 * double-click on a grid row and a click on btn both run doShowBill. The date range, branch and
 * selector fields get no handler here, so changing them starts nothing until the query button is
 * pressed.
 */
namespace CarpaClient.Retail {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class RetailListReportForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel RetailListReportTitle;
        
        internal Galbenia.Windows.Controls.Label ReportTitle;
        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal Galbenia.Windows.Controls.DateEdit startDate;
        
        internal Galbenia.Windows.Controls.DateEdit endDate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.RetailListReportTitle = base.GetControl<Galbenia.Windows.Controls.HPanel>("RetailListReportTitle");
            this.ReportTitle = base.GetControl<Galbenia.Windows.Controls.Label>("ReportTitle");
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.Filter = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sOPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOPtype");
            this.sOCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOCtype");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            // The query button is held only in a local variable. After this method returns, its
            // Click subscription to doQuery is the only link to it.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btn = base.GetControl<Galbenia.Windows.Controls.Button>("btn");
            // The explicit cast throws InvalidCastException if Action is any other type, so this
            // form only works when paired with a RetailListReportAction.
            RetailListReportAction act = ((RetailListReportAction)(this.Action));
            __button1.Click += new System.EventHandler(act.doQuery);
            // The row double-click and btn share doShowBill, so any change to that handler affects
            // both ways of reaching it.
            this.grid.RowDoubleClick += new System.EventHandler(act.doShowBill);
            this.btn.Click += new System.EventHandler(act.doShowBill);
        }
    }
}
