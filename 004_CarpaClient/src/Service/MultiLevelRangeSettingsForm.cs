/*
 * Fetches two hidden fields, a page control, seventeen tab pages each paired with a grid, one
 * row-delete column per grid, and four buttons by name. All lookups run first, and then handlers
 * on MultiLevelRangeSettingsAction are attached. These cover tab selection, row hover and row
 * delete for every grid, plus save, modifyRange, allRange and HaveAll on the buttons. The
 * seventeen grids share a single hover handler and a single delete handler, so per-grid behavior
 * has to come from the event sender. The delete columns and two of the buttons are held only as
 * locals and exist afterwards only through their subscriptions.
 */
namespace CarpaClient.Service
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class MultiLevelRangeSettingsForm : Form
    {
        
        /// <summary>
        /// Hidden value looked up under the name etypeID; nothing in this method reads it, so any
        /// use of it goes through this field.
        /// </summary>
        internal HiddenField etypeID;
        
        internal HiddenField userName;
        
        /// <summary>
        /// Container for the seventeen tab pages; its Selected event is the only page-level event
        /// wired in this method.
        /// </summary>
        internal PageControl page;
        
        /// <summary>
        /// Each TabPage field is declared right before its grid field, running from mangerbtypeid
        /// with grid1 through mangerbankid with grid17. The delete-column lookup strings use the
        /// grid numbers, not the tab names.
        /// </summary>
        internal TabPage mangerbtypeid;
        
        internal XWGrid grid1;
        
        /// <summary>
        /// A tab distinct from mangerbtypeid despite the shared stem, with its own lookup name and
        /// its own grid2.
        /// </summary>
        internal TabPage mangerbtypeid2;
        
        internal XWGrid grid2;
        
        internal TabPage mangerptypeid;
        
        internal XWGrid grid3;
        
        internal TabPage mangerktypeid;
        
        internal XWGrid grid4;
        
        internal TabPage mangeretypeid;
        
        internal XWGrid grid5;
        
        internal TabPage mangeratypeid;
        
        internal XWGrid grid6;
        
        internal TabPage mangerexpense;
        
        internal XWGrid grid7;
        
        internal TabPage mangerincome;
        
        internal XWGrid grid8;
        
        /// <summary>
        /// The name is spelled mangercpaital, and the lookup string must match the control name
        /// exactly as spelled, so changing the spelling means changing both.
        /// </summary>
        internal TabPage mangercpaital;
        
        internal XWGrid grid9;
        
        internal TabPage mangerdtypeid;
        
        internal XWGrid grid10;
        
        internal TabPage mangerstypeid;
        
        internal XWGrid grid11;
        
        /// <summary>
        /// mangerothercpaital follows the same spelling as mangercpaital, so the same exact-match
        /// rule applies to its lookup string.
        /// </summary>
        internal TabPage mangerothercpaital;
        
        internal XWGrid grid12;
        
        internal TabPage mangerliabilities;
        
        internal XWGrid grid13;
        
        internal TabPage mangerrevenue;
        
        internal XWGrid grid14;
        
        internal TabPage mangerpay;
        
        internal XWGrid grid15;
        
        internal TabPage mangerownerequity;
        
        internal XWGrid grid16;
        
        internal TabPage mangerbankid;
        
        internal XWGrid grid17;
        
        /// <summary>
        /// Button field whose name matches the action method it calls; the field belongs to the
        /// form and the method to the action, so the two do not clash.
        /// </summary>
        internal Button allRange;
        
        internal Button btnHaveAll;
        
        /// <summary>
        /// Until this method assigns them, every field declared above is null, because none has an
        /// initializer. Code that touches them must run after it. The attribute makes the debugger
        /// step over this body.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // For each of the seventeen pairs the lookups run tab, then grid, then that grid's
            // delete column. Their order among themselves does not matter, but all must come
            // before the handler block below.
            this.etypeID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeID");
            this.userName = base.GetControl<Galbenia.Windows.Controls.HiddenField>("userName");
            this.page = base.GetControl<Galbenia.Windows.Controls.PageControl>("page");
            this.mangerbtypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerbtypeid");
            this.grid1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
            // The delete column is kept in a local. Its lookup name joins the grid's name and the
            // column's name with a separator character, so renaming grid1 also means renaming this
            // string. After this method it is reachable only through its Click subscription to
            // doDelete.
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID1卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid1卍rowDeleteColumn1");
            this.mangerbtypeid2 = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerbtypeid2");
            this.grid2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID2卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid2卍rowDeleteColumn1");
            this.mangerptypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerptypeid");
            this.grid3 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid3");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID3卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid3卍rowDeleteColumn1");
            this.mangerktypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerktypeid");
            this.grid4 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid4");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID4卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid4卍rowDeleteColumn1");
            this.mangeretypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangeretypeid");
            this.grid5 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid5");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID5卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid5卍rowDeleteColumn1");
            this.mangeratypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangeratypeid");
            this.grid6 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid6");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID6卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid6卍rowDeleteColumn1");
            this.mangerexpense = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerexpense");
            this.grid7 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid7");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID7卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid7卍rowDeleteColumn1");
            this.mangerincome = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerincome");
            this.grid8 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid8");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID8卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid8卍rowDeleteColumn1");
            this.mangercpaital = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangercpaital");
            this.grid9 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid9");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID9卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid9卍rowDeleteColumn1");
            this.mangerdtypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerdtypeid");
            this.grid10 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid10");
            // From grid10 on, the number has two digits in the field name, the lookup string and
            // the local name; a copied line must update all three.
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID10卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid10卍rowDeleteColumn1");
            this.mangerstypeid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerstypeid");
            this.grid11 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid11");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID11卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid11卍rowDeleteColumn1");
            this.mangerothercpaital = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerothercpaital");
            this.grid12 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid12");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID12卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid12卍rowDeleteColumn1");
            this.mangerliabilities = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerliabilities");
            this.grid13 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid13");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID13卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid13卍rowDeleteColumn1");
            this.mangerrevenue = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerrevenue");
            this.grid14 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid14");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID14卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid14卍rowDeleteColumn1");
            this.mangerpay = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerpay");
            this.grid15 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid15");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID15卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid15卍rowDeleteColumn1");
            this.mangerownerequity = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerownerequity");
            this.grid16 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid16");
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID16卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid16卍rowDeleteColumn1");
            this.mangerbankid = base.GetControl<Galbenia.Windows.Controls.TabPage>("mangerbankid");
            this.grid17 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid17");
            // Last of the seventeen pairs. Adding another would need a tab field and a grid field,
            // three lookups, and two handler lines like those below.
            Galbenia.Windows.Controls.RowDeleteColumn __卍GRID17卍ROWDELETECOLUMN1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid17卍rowDeleteColumn1");
            // Two unnamed buttons held only as locals: __button1 is wired to doSave and __button2
            // to modifyRange.
            Galbenia.Windows.Controls.Button __BUTTON1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __BUTTON2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.allRange = base.GetControl<Galbenia.Windows.Controls.Button>("allRange");
            this.btnHaveAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnHaveAll");
            // The cast throws InvalidCastException unless Action is a
            // MultiLevelRangeSettingsAction, and every subscription below depends on it.
            MultiLevelRangeSettingsAction userAction = ((MultiLevelRangeSettingsAction)(this.Action));
            // pageClick receives only the sender and plain EventArgs, so any knowledge of which
            // tab is current must come from the sender or the form's fields.
            this.page.Selected += new System.EventHandler(userAction.pageClick);
            // All seventeen grids feed the same doRowMouseEnter, and all delete columns feed the
            // same doDelete. The sender is the only argument that tells which grid or column
            // raised the event.
            this.grid1.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            // The delete column's Click carries RowDeleteColumnClickEventArgs, unlike the grid's
            // row-enter arguments. Each generic handler type here must match the parameter type of
            // the action method it points to.
            __卍GRID1卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid2.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID2卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid3.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID3卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid4.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID4卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid5.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID5卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid6.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID6卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            // The same two subscriptions repeat for each grid. A grid left out of this block would
            // still be looked up but would get no hover or delete handler from this form.
            this.grid7.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID7卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid8.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID8卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid9.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID9卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid10.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID10卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid11.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID11卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid12.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID12卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid13.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID13卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid14.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID14卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid15.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID15卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid16.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID16卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            this.grid17.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            __卍GRID17卍ROWDELETECOLUMN1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(userAction.doDelete);
            // doSave and modifyRange are reached only through these subscriptions on the two local
            // buttons.
            __BUTTON1.Click += new System.EventHandler(userAction.doSave);
            __BUTTON2.Click += new System.EventHandler(userAction.modifyRange);
            this.allRange.Click += new System.EventHandler(userAction.allRange);
            // The last handler attached; all four button handlers use plain EventHandler.
            this.btnHaveAll.Click += new System.EventHandler(userAction.HaveAll);
        }
    }
}
