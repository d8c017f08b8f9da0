/*
 * Wires a grid with a multi-select column, a hidden list field and three buttons to
 * ProductSelectorAction. Grid selection changes go to doSelectSource, and pressing Enter on a row
 * goes to doEnterPress. Ticks in the multi-select column go to doSelect, and the three buttons
 * call doFilter, doBarcodeNotNull and doConfirm, in button order.
 */
#pragma warning disable 1591

namespace CarpaClient.Base
{
    
    
    /// <summary>
    /// ProductSelectorForm
    /// </summary>
    public class ProductSelectorForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "Ptype/ProductSelectorForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField list;
        #line default
        #line hidden
        
        #line 9 "Ptype/ProductSelectorForm.xwt"
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.list = this.GetControl<Galbenia.Windows.Controls.HiddenField>("list");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is looked up by its own string key, which must match the
            // control's name exactly, including its unusual characters. It is kept only as a
            // local.
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            global::CarpaClient.Base.ProductSelectorAction action = ((global::CarpaClient.Base.ProductSelectorAction)(this.Action));
            this.grid.SelectionChanged += new System.EventHandler(action.doSelectSource);
            // RowEnterPress carries CancelEventArgs, whose Cancel flag doEnterPress can set for
            // the grid to read back.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doSelect);
            __button1.Click += new System.EventHandler(action.doFilter);
            __button2.Click += new System.EventHandler(action.doBarcodeNotNull);
            __button3.Click += new System.EventHandler(action.doConfirm);
        }
        
        public ProductSelectorForm()
        {
        }
    }
}

#pragma warning restore 1591
