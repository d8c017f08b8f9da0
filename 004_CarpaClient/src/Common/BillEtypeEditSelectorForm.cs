/*
 * Wires a selector form to BillEtypeEditSelectorAction. The form has usercode and fullname
 * filters, a query button, a grid with two check-box columns and a final _button2. After the
 * controls are fetched by name, the Loading event, the query click, the grid's row, binding and
 * reset events, both columns and _button2 are routed to the action.
 */
namespace CarpaClient.Common
{
    
    
    public class BillEtypeEditSelectorForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField mEty;
        
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // mEty is a hidden field with no event; other code reaches it through this internal
            // field.
            this.mEty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mEty");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn2 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn2");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            BillEtypeEditSelectorAction imp = ((BillEtypeEditSelectorAction)(this.Action));
            this.Loading += imp.DoFormLoading;
            _button1.Click += imp.doQuery;
            // Enter on a row calls doRowDbClick and a double-click calls doRowDbl_Click, which are
            // two separate handlers.
            this.grid.RowEnterPress += imp.doRowDbClick;
            this.grid.BeforeDataBind += imp.doBindHistoryData;
            this.grid.RowDoubleClick += imp.doRowDbl_Click;
            this.grid.AfterReset += imp.doAfterRest;
            // A change in either check-box column runs the shared doCheckSelect handler.
            _卍grid卍multiSelectColumn1.Change += imp.doCheckSelect;
            _卍grid卍multiSelectColumn2.Change += imp.doCheckSelect;
            _button2.Click += imp.doBtnSelectClick;
        }
    }
}
