/*
 * Fetches a hidden field, two text edits, a query button, a grid with two multi-select columns,
 * and a select button, then wires form loading, grid, column and button events to
 * BillEtypeMultSelectorAction. Grid Enter and grid double-click go to two differently named
 * methods, doRowDbClick and doRowDbl_Click. Both checkbox columns share doCheckSelect. The grid
 * also has hooks before data binding and after reset.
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
    
    
    public partial class BillEtypeMultSelectorForm : Form {
        
        internal HiddenField mEty;
        
        internal TextEdit usercode;
        
        internal TextEdit fullname;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.mEty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mEty");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn2 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn2");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            BillEtypeMultSelectorAction action = ((BillEtypeMultSelectorAction)(this.Action));
            // Subscribed on the form's Loading event, the one form-level hook here.
            this.Loading += new System.EventHandler(action.DoFormLoading);
            button1.Click += new System.EventHandler(action.doQuery);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
            // BeforeDataBind fires ahead of binding, so doBindHistoryData runs before the grid
            // shows its new rows.
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
            this.grid.AfterReset += new System.EventHandler(action.doAfterRest);
            // Both multi-select columns go to doCheckSelect, which must inspect the sender or its
            // arguments to tell them apart.
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            multiSelectColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}
