/*
 * Wires a list form to PtypeListAction: a category tree, a main grid, print and report controls,
 * toolbar buttons and two popup menus. InitializeAction first fetches every control by its string
 * name into fields or locals. It then casts Action and subscribes handlers for form load and
 * close, tree selection, five grid events, and the Click of each button and menu item that has
 * one. Tree selection reaches the grid only through the action's doRefreshGrid. Many fetched
 * controls get no handler here and are held only as typed fields.
 */
#pragma warning disable 1591

namespace CarpaClient.Base
{
    
    
    /// <summary>
    /// PtypeListForm
    /// </summary>
    public class PtypeListForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// None of the six hidden fields gets a handler in InitializeAction; they are exposed only
        /// as typed fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        #line default
        #line hidden
        
        #line 8 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField parid;
        #line default
        #line hidden
        
        #line 9 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField inicanmodify;
        #line default
        #line hidden
        
        #line 10 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField operaterid;
        #line default
        #line hidden
        
        #line 11 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField Custom;
        #line default
        #line hidden
        
        #line 12 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField ptypeid;
        #line default
        #line hidden
        
        #line 16 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// typePath is a label with no handler bound here.
        /// </summary>
        internal Galbenia.Windows.Controls.Label typePath;
        #line default
        #line hidden
        
        #line 24 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// tree1 drives the grid: its SelectionChanged is bound to doRefreshGrid below.
        /// </summary>
        internal Galbenia.Windows.Controls.TreeView tree1;
        #line default
        #line hidden
        
        #line 29 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// showTree is a SpeedButton with no Click handler bound in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.SpeedButton showTree;
        #line default
        #line hidden
        
        #line 40 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// grid carries the most wiring of any control here: five of its events go to separate
        /// action handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        #line default
        #line hidden
        
        #line 105 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// btnPrint, acReport, printPannel and layername are fetched but get no handler in this
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        #line default
        #line hidden
        
        #line 106 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.ReportAction acReport;
        #line default
        #line hidden
        
        #line 107 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        #line default
        #line hidden
        
        #line 110 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.XWNextLayerButton layername;
        #line default
        #line hidden
        
        #line 112 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnAddNew;
        #line default
        #line hidden
        
        #line 113 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnCopy;
        #line default
        #line hidden
        
        #line 114 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnEdit;
        #line default
        #line hidden
        
        #line 115 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnCatetory;
        #line default
        #line hidden
        
        #line 116 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnLine;
        #line default
        #line hidden
        
        #line 120 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// StopBuyBtn calls DoStopBuyClick, which is separate from btnStop and its doStop handler.
        /// </summary>
        internal Galbenia.Windows.Controls.Button StopBuyBtn;
        #line default
        #line hidden
        
        #line 121 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnStart;
        #line default
        #line hidden
        
        #line 122 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnStop;
        #line default
        #line hidden
        
        #line 123 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnDelete;
        #line default
        #line hidden
        
        #line 125 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// Handlers are bound to individual menu items, never to the two PopupMenu controls
        /// themselves.
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu PtypeDropDown;
        #line default
        #line hidden
        
        #line 126 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnWjXx;
        #line default
        #line hidden
        
        #line 127 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnShowStopped;
        #line default
        #line hidden
        
        #line 128 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnCreateBarCode;
        #line default
        #line hidden
        
        #line 129 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnBatchDelete;
        #line default
        #line hidden
        
        #line 130 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        #line default
        #line hidden
        
        #line 144 "Ptype/PtypeListForm.xwt"
        /// <summary>
        /// FreeItem is a menu button with no handler of its own bound here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton FreeItem;
        #line default
        #line hidden
        
        #line 145 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.Button btnSortPage;
        #line default
        #line hidden
        
        #line 147 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.PopupMenu CtypeDropDown;
        #line default
        #line hidden
        
        #line 148 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnBaseItem;
        #line default
        #line hidden
        
        #line 149 "Ptype/PtypeListForm.xwt"
        internal Galbenia.Windows.Controls.MenuItem btnPlusItem;
        
        #pragma warning restore 0169, 1591
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, so breakpoints belong in
        /// the action handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Each key passed to GetControl must equal the control's name in the layout. A field
            // renamed without its key, or the reverse, breaks the lookup.
            this.enableEdit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.inicanmodify = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inicanmodify");
            this.operaterid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("operaterid");
            this.Custom = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
            this.ptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
            this.typePath = this.GetControl<Galbenia.Windows.Controls.Label>("typePath");
            this.tree1 = this.GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
            this.showTree = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showTree");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.layername = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("layername");
            this.btnAddNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            this.btnCopy = this.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnCatetory = this.GetControl<Galbenia.Windows.Controls.Button>("btnCatetory");
            this.btnLine = this.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            // __button1 and the four __menuItemN controls stay locals. Their handlers remain
            // subscribed, but no field refers to those controls afterwards.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.StopBuyBtn = this.GetControl<Galbenia.Windows.Controls.Button>("StopBuyBtn");
            this.btnStart = this.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            this.btnStop = this.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.PtypeDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("PtypeDropDown");
            this.btnWjXx = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnWjXx");
            this.btnShowStopped = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnShowStopped");
            this.btnCreateBarCode = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnCreateBarCode");
            this.btnBatchDelete = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBatchDelete");
            this.btnImport = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            Galbenia.Windows.Controls.MenuItem __menuItem1 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            Galbenia.Windows.Controls.MenuItem __menuItem2 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem2");
            Galbenia.Windows.Controls.MenuItem __menuItem3 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem3");
            Galbenia.Windows.Controls.MenuItem __menuItem4 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem4");
            this.FreeItem = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("FreeItem");
            this.btnSortPage = this.GetControl<Galbenia.Windows.Controls.Button>("btnSortPage");
            this.CtypeDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("CtypeDropDown");
            this.btnBaseItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBaseItem");
            this.btnPlusItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPlusItem");
            // The cast comes after all lookups and before any subscription. If Action is not a
            // PtypeListAction, it throws InvalidCastException and no handler is attached.
            global::CarpaClient.Base.PtypeListAction action = ((global::CarpaClient.Base.PtypeListAction)(this.Action));
            // Loaded and Closing bind the form's own lifecycle to the action.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // Closing supplies CancelEventArgs, so doFormClose can set Cancel to keep the form
            // open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.tree1.SelectionChanged += new System.EventHandler(action.doRefreshGrid);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            // RowRendering passes each row's DataGridRowRenderingEventArgs to doRending, letting
            // the action adjust a row as it is rendered.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            this.grid.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChanged);
            // The grid's SelectionChanged goes to DoSelectionChanged, with a capital D as the
            // method is named. tree1 has its own, separate SelectionChanged handler.
            this.grid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.btnAddNew.Click += new System.EventHandler(action.doAdd);
            // btnCopy calls doReplicate; each toolbar button maps to exactly one handler.
            this.btnCopy.Click += new System.EventHandler(action.doReplicate);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnCatetory.Click += new System.EventHandler(action.doCategory);
            this.btnLine.Click += new System.EventHandler(action.doLine);
            // __button1 has no field, and doQueryCond is its only hook.
            __button1.Click += new System.EventHandler(action.doQueryCond);
            this.StopBuyBtn.Click += new System.EventHandler(action.DoStopBuyClick);
            this.btnStart.Click += new System.EventHandler(action.doStart);
            this.btnStop.Click += new System.EventHandler(action.doStop);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            // Menu item clicks start here, and each item calls its own method; no two items share
            // a handler.
            this.btnWjXx.Click += new System.EventHandler(action.doWJXX);
            this.btnShowStopped.Click += new System.EventHandler(action.doShowStopped);
            this.btnCreateBarCode.Click += new System.EventHandler(action.createBarcode);
            this.btnBatchDelete.Click += new System.EventHandler(action.doBatchDelete);
            this.btnImport.Click += new System.EventHandler(action.doImport);
            // __menuItem1 to __menuItem4 map, in that order, to doCustom, doBatchSetGoodsNumber,
            // doBatchSetEntryCode and doBatchSetSerial.
            __menuItem1.Click += new System.EventHandler(action.doCustom);
            __menuItem2.Click += new System.EventHandler(action.doBatchSetGoodsNumber);
            __menuItem3.Click += new System.EventHandler(action.doBatchSetEntryCode);
            __menuItem4.Click += new System.EventHandler(action.doBatchSetSerial);
            this.btnSortPage.Click += new System.EventHandler(action.goSortPage);
            // btnBaseItem and btnPlusItem call BaseClick and PlusClick, both named without the do
            // prefix used by most other handlers.
            this.btnBaseItem.Click += new System.EventHandler(action.BaseClick);
            this.btnPlusItem.Click += new System.EventHandler(action.PlusClick);
        }
        
        /// <summary>
        /// The constructor does no setup; controls and handlers are bound only in InitializeAction.
        /// </summary>
        public PtypeListForm()
        {
        }
    }
}

#pragma warning restore 1591
