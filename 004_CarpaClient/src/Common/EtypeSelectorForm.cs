/*
 * Binds a selector form to an EtypeSelectorAction. Control lookups fill the fields first. Then the
 * form's Loading event, the filter box and a search button, the grid double-click, an add button
 * and a second button are each routed to an action handler. The hidden field, the two layer
 * buttons and the spacer are fetched but get no handler here.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    /// <summary>
    /// EtypeSelectorForm
    /// </summary>
    public class EtypeSelectorForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.HiddenField mEty;
        
        internal global::Galbenia.Windows.Controls.TextEdit filter;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        internal global::Galbenia.Windows.Controls.Button btnAdd;
        
        internal global::Galbenia.Windows.Controls.HSpacer HSpacerAdd;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.mEty = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("mEty");
            this.filter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("filter");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnAdd = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnAdd");
            this.HSpacerAdd = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            EtypeSelectorAction @__binder = ((EtypeSelectorAction)(this.Action));
            // onLoading is attached while InitializeAction runs, so it fires only for Loading
            // events raised after this line.
            this.Loading += new global::System.EventHandler(@__binder.onLoading);
            // Pressing Enter in the filter box and clicking __button1 both reach doFilter, one
            // through EnterPressEventArgs and one through a plain EventHandler.
            this.filter.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(@__binder.doFilter);
            @__button1.Click += new global::System.EventHandler(@__binder.doFilter);
            this.grid.NonNextLayerDoubleClick += new global::System.EventHandler(@__binder.doRowDblClick);
            this.btnAdd.Click += new global::System.EventHandler(@__binder.doAddEtype);
            // Selecting by button uses doBtnSelectClick, while grid double-click uses
            // doRowDblClick. These are two separate handlers, and btnAdd goes to a third,
            // doAddEtype.
            @__button2.Click += new global::System.EventHandler(@__binder.doBtnSelectClick);
        }
    }
}
#pragma warning restore 1591
