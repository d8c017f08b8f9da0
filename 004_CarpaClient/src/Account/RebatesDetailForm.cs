/*
 * Wires RebatesDetailForm's controls to RebatesDetailAction. The date labels, the type label and
 * the grid are fetched into fields, and two buttons into locals. Then the Loading event, the
 * grid's row and binding events and both button clicks are routed to the action.
 */
namespace CarpaClient.Account
{
    
    
    public class RebatesDetailForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            RebatesDetailAction imp = ((RebatesDetailAction)(this.Action));
            // The Loading event is used here, not Loaded, so doFormLoading is attached to that
            // stage of the form's lifecycle.
            this.Loading += imp.doFormLoading;
            this.grid.RowDoubleClick += imp.doShowBill;
            this.grid.RowMouseEnter += imp.doRowMouseEnter;
            this.grid.AfterDataBind += imp.doAfterDataBind;
            _button1.Click += imp.doSearch;
            // _button2 reuses doShowBill, the same handler as a grid row double-click, so both
            // gestures take one path.
            _button2.Click += imp.doShowBill;
        }
    }
}
