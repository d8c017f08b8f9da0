/*
 * Connects a list form's controls to an EmpHkListAction. InitializeAction first fetches every
 * named control into a field or local. It then casts Action once and subscribes handlers for grid
 * double-click and mouse-enter, plus five buttons for pager refresh, two configuration handlers, a
 * detail view and a line view. The grid, labels and hidden fields are kept as fields, while the
 * five buttons live only as locals, though their handlers stay attached after the method returns.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    
    /// <summary>
    /// EmpHkListForm
    /// </summary>
    public class EmpHkListForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.HiddenField sbillname;
        
        internal global::Galbenia.Windows.Controls.HiddenField billname;
        
        internal global::Galbenia.Windows.Controls.HiddenField BillTypeids;
        
        internal global::Galbenia.Windows.Controls.Label repLabel;
        
        internal global::Galbenia.Windows.Controls.Label accurrency;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // These lookups must run before the subscriptions below, because the grid field is
            // null until it is assigned here.
            this.sbillname = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("sbillname");
            this.billname = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("billname");
            this.BillTypeids = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillTypeids");
            this.repLabel = this.GetControl<global::Galbenia.Windows.Controls.Label>("repLabel");
            this.accurrency = this.GetControl<global::Galbenia.Windows.Controls.Label>("accurrency");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // These buttons are not stored in fields, so the layout's control names must match
            // these strings for each button to be found.
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button @__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button @__button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            global::Galbenia.Windows.Controls.Button @__button4 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
            global::Galbenia.Windows.Controls.Button @__button5 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button5");
            // The cast throws if Action is not an EmpHkListAction, before any handler is attached.
            EmpHkListAction @__binder = ((EmpHkListAction)(this.Action));
            // doShowDetail is subscribed here and again to __button4, so the handler receives
            // either the grid or the button as sender.
            this.grid.NonNextLayerDoubleClick += new global::System.EventHandler(@__binder.doShowDetail);
            this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(@__binder.doRowMouseEnter);
            @__button1.Click += new global::System.EventHandler(@__binder.doGridPagerRefresh);
            @__button2.Click += new global::System.EventHandler(@__binder.doConfig);
            @__button3.Click += new global::System.EventHandler(@__binder.doShowConfig);
            @__button4.Click += new global::System.EventHandler(@__binder.doShowDetail);
            @__button5.Click += new global::System.EventHandler(@__binder.doShowLine);
        }
    }
}
#pragma warning restore 1591
