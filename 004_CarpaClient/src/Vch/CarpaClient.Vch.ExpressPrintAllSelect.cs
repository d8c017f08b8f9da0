/*
 * Binds a filter text box, a grid with a multi-select column and layer navigation buttons, and two
 * unnamed buttons, then wires seven events to ExpressPrintAllSelectAction. Filtering can start
 * from two places, Enter in the filter box and a click on "__button1", and both reach doFilter.
 * The grid sends its before-bind step, Enter on a row and layer changes to separate handlers. The
 * check-box column reports changes to doCheckBox, and "__button2" ends in doYes.
 */
namespace CarpaClient.Vch {
    
    
    public class ExpressPrintAllSelectForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit Filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Filter");
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is fetched by a key that includes its grid's name and is
            // kept only as a local, so doCheckBox is its sole link here.
            Galbenia.Windows.Controls.MultiSelectColumn _MultiSelectColumnMultiSelectColumn = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button _ButtonButton1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            ExpressPrintAllSelectAction _action = ((ExpressPrintAllSelectAction)(this.Action));
            this.Filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(_action.doFilter);
            // doFilter is bound both as EventHandler<EnterPressEventArgs> and as plain
            // EventHandler, so its second parameter must accept EventArgs. Narrowing it to
            // EnterPressEventArgs would break this Click subscription.
            _ButtonButton.Click += new System.EventHandler(_action.doFilter);
            this.grid.BeforeDataBind += new System.EventHandler(_action.doBindHistoryData);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(_action.doEnterPress);
            this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(_action.DoLayerChanging);
            _MultiSelectColumnMultiSelectColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_action.doCheckBox);
            _ButtonButton1.Click += new System.EventHandler(_action.doYes);
        }
    }
}
