/*
 * Connects a price query form to UQueryPtypePriceAction. It stores the usercode text edit, the
 * sPtype selector and the grid, and wires the single generated button to doStat.
 */
namespace CarpaClient.PriceSet {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class UQueryPtypePriceForm : Form {
        
        internal TextEdit usercode;
        
        internal XWSelectorEdit sPtype;
        
        internal XWGrid grid;
        
        /// <summary>
        /// The search fields have no handler here; they are stored for other code to read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            UQueryPtypePriceAction action = ((UQueryPtypePriceAction)(this.Action));
            __button1.@Click += new System.EventHandler(action.doStat);
        }
    }
}
