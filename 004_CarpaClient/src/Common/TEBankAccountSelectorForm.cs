/*
 * Fetches a hidden field, a filter text edit, a grid and two unnamed buttons, then wires them to
 * TEBankAccountSelectorAction. The first button runs doSearch. Grid double-click and the second
 * button both run doBtnSelectClick. Each cell's rendering goes through doCellRendering.
 */
namespace CarpaClient.Common {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    public partial class TEBankAccountSelectorForm : Form {
        
        internal HiddenField Stype;
        
        internal TextEdit Filter;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Stype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Stype");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Filter");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            TEBankAccountSelectorAction action = ((TEBankAccountSelectorAction)(this.Action));
            // The filter text edit has no Enter handler here, so searching runs only from this
            // button.
            button1.Click += new System.EventHandler(action.doSearch);
            // CellRendering runs per cell with DataGridCellRenderingEventArgs.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            // doBtnSelectClick serves both the grid double-click and button2's click, so it gets
            // either sender.
            this.grid.RowDoubleClick += new System.EventHandler(action.doBtnSelectClick);
            button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}
