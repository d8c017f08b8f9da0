/*
 * Binds one grid and an unnamed button, then wires five events to BillIndexCxPage1Action: form
 * Loading, row double-click, row rendering, grid selection change and the button's click.
 */
namespace CarpaClient.Test {
    
    
    public class BillIndexCxPage1Form : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BillIndexCxPage1Action _action = ((BillIndexCxPage1Action)(this.Action));
            // Loading is subscribed inside InitializeAction, so doFormLoading runs only if the
            // form raises Loading after this method returns; an earlier raise would reach no
            // handler.
            this.Loading += new System.EventHandler(_action.doFormLoading);
            this.grid.RowDoubleClick += new System.EventHandler(_action.doShowBill);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(_action.doRowRendering);
            this.grid.SelectionChanged += new System.EventHandler(_action.DoSelectionChanged);
            _ButtonButton.Click += new System.EventHandler(_action.doInput);
        }
    }
}
