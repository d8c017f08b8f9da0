/*
 * Binds the date range, the Branch selector and the grid of a sale discount list form to fields.
 * No handler is attached to any of them, so this form starts no query by itself.
 */
namespace CarpaClient.SaleSystem {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class USaleDiscountListForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// Only lookups happen in this method, and they fill the four fields in the order they are
        /// declared.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            USaleDiscountListAction act = ((USaleDiscountListAction)(this.Action));
        }
    }
}
