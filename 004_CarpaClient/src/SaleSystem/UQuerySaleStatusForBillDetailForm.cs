/*
 * Binds a sale status query form to a UQuerySaleStatusForBillDetailAction. InitializeAction looks
 * up the date range, the Branch, sPtype and sBtype selectors, two check boxes and the grid. The
 * first button then runs doStat, and both a grid row double-click and btnBill run doShowBill. The
 * grid's RowRendering event also goes to doRowRendering. The ifshowred and ifstop check boxes have
 * no handler, so toggling them alone starts nothing.
 */
namespace CarpaClient.SaleSystem {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class UQuerySaleStatusForBillDetailForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        
        internal Galbenia.Windows.Controls.CheckBox ifstop;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnBill;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.ifshowred = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            this.ifstop = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ifstop");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
            // The cast throws InvalidCastException if Action is of another type.
            UQuerySaleStatusForBillDetailAction act = ((UQuerySaleStatusForBillDetailAction)(this.Action));
            __button1.Click += new System.EventHandler(act.doStat);
            this.grid.RowDoubleClick += new System.EventHandler(act.doShowBill);
            // RowRendering uses the generic EventHandler with DataGridRowRenderingEventArgs, so
            // doRowRendering must take that argument type, unlike the plain EventHandler methods.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(act.doRowRendering);
            this.btnBill.Click += new System.EventHandler(act.doShowBill);
        }
    }
}
