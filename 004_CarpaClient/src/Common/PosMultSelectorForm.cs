/*
 * Wires a multi-select form to PosMultSelectorAction. A filter box, a grid with one check-box
 * column and two hidden fields are fetched by name. Then filtering, Enter on a row, check-box
 * changes and the _button2 confirm click are routed to the action.
 */
namespace CarpaClient.Common
{
    
    
    public class PosMultSelectorForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField typeid;
        
        internal Galbenia.Windows.Controls.HiddenField fullname;
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PosMultSelectorAction imp = ((PosMultSelectorAction)(this.Action));
            // Enter in the filter box and a click on _button1 both run doFilter.
            this.filter.EnterPress += imp.doFilter;
            _button1.Click += imp.doFilter;
            // No RowDoubleClick handler is attached to this grid, so pressing Enter on a row is
            // the only row action that reaches doEnterPress.
            this.grid.RowEnterPress += imp.doEnterPress;
            _卍grid卍multiSelectColumn1.Change += imp.doCheckBox;
            _button2.Click += imp.doConfirm;
        }
    }
}
