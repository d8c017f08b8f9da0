/*
 * Fetches two hidden fields, a grid, one multi-select column and a button, then wires grid Enter,
 * the column's change and the button click to MultVipSelectorAction. The grid has no double-click
 * handler here, so a row can be confirmed from the keyboard or the button but not by double-click.
 */
namespace CarpaClient.Common {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    public partial class MultVipSelectorForm : Form {
        
        internal HiddenField typeid;
        
        internal HiddenField fullname;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            MultVipSelectorAction action = ((MultVipSelectorAction)(this.Action));
            // Only Enter on a row is handled; no RowDoubleClick subscription is made.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            // The checkbox column's change carries ColumnChangeEventArgs and goes to doCheckBox.
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
