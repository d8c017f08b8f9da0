/*
 * Fetches the grid of this list form and casts Action to UQryUnsalableGoodsCSMXAction. It attaches
 * no event handlers.
 */
namespace CarpaClient.SaleSystem {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class UQryUnsalableGoodsCSMXForm : Form {
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<XWGrid>("grid");
            UQryUnsalableGoodsCSMXAction action = ((UQryUnsalableGoodsCSMXAction)(this.Action));
        }
    }
}
