/*
 * Fetches two hidden fields, a filter text edit, a grid and two unnamed buttons, then wires them
 * to ChooseReceiptOneTypeAction. Filtering runs on Enter in the text edit or on the first button.
 * Choosing runs through doYes, from a grid double-click, Enter on a grid row, or the second
 * button.
 */
namespace CarpaClient.Base {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    public partial class ChooseReceiptOneTypeForm : Form {
        
        internal HiddenField Billtype;
        
        internal HiddenField Billtypename;
        
        internal TextEdit Filter;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Billtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Billtype");
            this.Billtypename = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Billtypename");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Filter");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            ChooseReceiptOneTypeAction action = ((ChooseReceiptOneTypeAction)(this.Action));
            // doFilter is bound to both EnterPressEventArgs and plain click events. One method
            // taking EventArgs fits both delegate types through parameter variance; overloads
            // would also fit.
            this.Filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            button1.Click += new System.EventHandler(action.doFilter);
            this.grid.RowDoubleClick += new System.EventHandler(action.doYes);
            // doYes appears here with EventHandler<CancelEventArgs> and with plain EventHandler on
            // the lines around it, so it must be bindable to both delegate types.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doYes);
            button2.Click += new System.EventHandler(action.doYes);
        }
    }
}
