/*
 * Binds hidden state, a header of date, code, name, three drop-downs, a selector, a date range and
 * three check boxes, four grids with their row-delete, number and selector columns, and a row of
 * command buttons. It then routes 31 events to one NewTcBillAction. The form's Loaded and Closing
 * events bracket its life, each header drop-down has its own handler, and the grids report
 * selection, edits and row deletion to handlers, several of them shared. Every lookup comes before
 * the action is fetched, so all fields are assigned before any handler can run.
 */
namespace CarpaClient.Vch {
    
    
    public class NewTcBillForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// BillType, BillNumberId, CheckIndex, Etypeobj and Ptypeobj are hidden fields with no
        /// handlers; they carry state only through these fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        internal Galbenia.Windows.Controls.HiddenField Etypeobj;
        
        internal Galbenia.Windows.Controls.HiddenField Ptypeobj;
        
        internal Galbenia.Windows.Controls.VPanel BillHeader;
        
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.TextEdit BillName;
        
        internal Galbenia.Windows.Controls.DropDownEdit TcBase;
        
        internal Galbenia.Windows.Controls.DropDownEdit TcEtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit TcModes;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        
        internal Galbenia.Windows.Controls.CheckBox Tc;
        
        internal Galbenia.Windows.Controls.CheckBox SalesTC;
        
        internal Galbenia.Windows.Controls.CheckBox BelowCost;
        
        internal Galbenia.Windows.Controls.Label lbltcr;
        
        internal Galbenia.Windows.Controls.XWGrid GridTcEtypeListTab;
        
        internal Galbenia.Windows.Controls.Label lblsj;
        
        internal Galbenia.Windows.Controls.XWGrid GridTcUpListTab;
        
        internal Galbenia.Windows.Controls.Label lblsp;
        
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        internal Galbenia.Windows.Controls.Label lblptype;
        
        internal Galbenia.Windows.Controls.XWGrid GridTcRuleRegionListTab;
        
        internal Galbenia.Windows.Controls.HPanel BillUp;
        
        internal Galbenia.Windows.Controls.Button EtypeListSame;
        
        internal Galbenia.Windows.Controls.Button PtypeListSame;
        
        internal Galbenia.Windows.Controls.Button NewBill;
        
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        
        internal Galbenia.Windows.Controls.Button DeleteBill;
        
        internal Galbenia.Windows.Controls.Button CheckBill;
        
        internal Galbenia.Windows.Controls.Button ReturnCheckBill;
        
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.Etypeobj = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Etypeobj");
            this.Ptypeobj = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Ptypeobj");
            this.BillHeader = base.GetControl<Galbenia.Windows.Controls.VPanel>("BillHeader");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.BillName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillName");
            this.TcBase = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TcBase");
            this.TcEtype = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TcEtype");
            this.TcModes = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TcModes");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.Tc = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Tc");
            this.SalesTC = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SalesTC");
            this.BelowCost = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BelowCost");
            this.lbltcr = base.GetControl<Galbenia.Windows.Controls.Label>("lbltcr");
            this.GridTcEtypeListTab = base.GetControl<Galbenia.Windows.Controls.XWGrid>("GridTcEtypeListTab");
            // Grid columns are looked up by keys that include the grid's name, so the two keys
            // ending in rowDeleteColumn1 differ only by the grid they name.
            Galbenia.Windows.Controls.RowDeleteColumn _RowDeleteColumnRowDeleteColumn = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍GridTcEtypeListTab卍rowDeleteColumn1");
            this.lblsj = base.GetControl<Galbenia.Windows.Controls.Label>("lblsj");
            this.GridTcUpListTab = base.GetControl<Galbenia.Windows.Controls.XWGrid>("GridTcUpListTab");
            // The number column of GridTcUpListTab is kept as a local; its Change goes to
            // doProportionChange and to no other handler.
            Galbenia.Windows.Controls.XWNumberColumn _XWNumberColumnXWNumberColumn = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍GridTcUpListTab卍xWNumberColumn1");
            this.lblsp = base.GetControl<Galbenia.Windows.Controls.Label>("lblsp");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            // Grid has two selector columns, and both later share doPtypeSelected and
            // doPtypeEnterSelected. Those handlers must use the sender or event data if they need
            // to know which column fired.
            Galbenia.Windows.Controls.XWSelectorColumn _XWSelectorColumnXWSelectorColumn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn _XWSelectorColumnXWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.RowDeleteColumn _RowDeleteColumnRowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            this.lblptype = base.GetControl<Galbenia.Windows.Controls.Label>("lblptype");
            this.GridTcRuleRegionListTab = base.GetControl<Galbenia.Windows.Controls.XWGrid>("GridTcRuleRegionListTab");
            this.BillUp = base.GetControl<Galbenia.Windows.Controls.HPanel>("BillUp");
            this.EtypeListSame = base.GetControl<Galbenia.Windows.Controls.Button>("EtypeListSame");
            this.PtypeListSame = base.GetControl<Galbenia.Windows.Controls.Button>("PtypeListSame");
            this.NewBill = base.GetControl<Galbenia.Windows.Controls.Button>("NewBill");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.DeleteBill = base.GetControl<Galbenia.Windows.Controls.Button>("DeleteBill");
            this.CheckBill = base.GetControl<Galbenia.Windows.Controls.Button>("CheckBill");
            this.ReturnCheckBill = base.GetControl<Galbenia.Windows.Controls.Button>("ReturnCheckBill");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            NewTcBillAction _action = ((NewTcBillAction)(this.Action));
            // doFormLoaded hangs off Loaded rather than Loading, and doClosePage is given
            // CancelEventArgs, which carries a Cancel flag.
            this.Loaded += new System.EventHandler(_action.doFormLoaded);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(_action.doClosePage);
            // A change of BillDate is routed to doStypeChange, a handler no other control in this
            // form uses.
            this.BillDate.Change += new System.EventHandler(_action.doStypeChange);
            // TcBase, TcEtype and TcModes each get their own Change handler, so each handler deals
            // with exactly one drop-down.
            this.TcBase.Change += new System.EventHandler(_action.doTcBaseChange);
            this.TcEtype.Change += new System.EventHandler(_action.doTcEtypeChange);
            this.TcModes.Change += new System.EventHandler(_action.doTcModesChange);
            // Comment reacts only to Enter, through doComEnterPress; it has no Change handler.
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(_action.doComEnterPress);
            // Tc is the only one of the three check boxes with a handler, so SalesTC and BelowCost
            // raise nothing through this wiring.
            this.Tc.Change += new System.EventHandler(_action.DoTcChange);
            // doTcUpSelectionBeforeChanged is attached to both GridTcEtypeListTab and
            // GridTcUpListTab, so the same code runs before either grid's selection moves. Grid
            // uses its own before-change handler.
            this.GridTcEtypeListTab.SelectionBeforeChanged += new System.EventHandler(_action.doTcUpSelectionBeforeChanged);
            // Selection changes in GridTcEtypeListTab and in Grid go to different handlers, while
            // GridTcUpListTab has no after-change handler at all.
            this.GridTcEtypeListTab.SelectionChanged += new System.EventHandler(_action.doEtypeListSelectChange);
            // Row deletion is split by grid: onRowDelete serves GridTcEtypeListTab and
            // onPtypeRowDelete serves Grid. GridTcUpListTab and GridTcRuleRegionListTab have no
            // delete column wired here.
            _RowDeleteColumnRowDeleteColumn.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(_action.onRowDelete);
            // GridTcUpListTab and Grid have separate CellBeginEdit handlers, GridTcUpBeginEdit and
            // GridBeginEdit, so the edit rules for the two grids are kept apart.
            this.GridTcUpListTab.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(_action.GridTcUpBeginEdit);
            this.GridTcUpListTab.SelectionBeforeChanged += new System.EventHandler(_action.doTcUpSelectionBeforeChanged);
            _XWNumberColumnXWNumberColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(_action.doProportionChange);
            // Grid receives four grid-level events and five column events, more than any other
            // grid in this form.
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(_action.GridBeginEdit);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(_action.doTcPtypeSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(_action.doPtypeListChange);
            this.Grid.SelectionChanged += new System.EventHandler(_action.doPtypeSelectChange);
            // Each selector column sends SelectorSelected and EnterPress to two different
            // handlers, one for each way of choosing. Both columns follow identical paths.
            _XWSelectorColumnXWSelectorColumn.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(_action.doPtypeSelected);
            _XWSelectorColumnXWSelectorColumn.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(_action.doPtypeEnterSelected);
            _XWSelectorColumnXWSelectorColumn1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(_action.doPtypeSelected);
            _XWSelectorColumnXWSelectorColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(_action.doPtypeEnterSelected);
            _RowDeleteColumnRowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(_action.onPtypeRowDelete);
            // GridTcRuleRegionListTab reports only its Change, to doRegionListChange; it has no
            // selection, edit or delete handlers.
            this.GridTcRuleRegionListTab.Change += new System.EventHandler(_action.doRegionListChange);
            // EtypeListSame calls doLetAllEtypeToPtype and PtypeListSame calls
            // doLetAllPtypeToRagion; neither handler is shared.
            this.EtypeListSame.Click += new System.EventHandler(_action.doLetAllEtypeToPtype);
            this.PtypeListSame.Click += new System.EventHandler(_action.doLetAllPtypeToRagion);
            // The five buttons from here on each map to a distinct handler, and btnClose is
            // fetched but gets no handler in this method.
            this.NewBill.Click += new System.EventHandler(_action.doNewBill);
            this.VaildataDraft.Click += new System.EventHandler(_action.doVaildata);
            this.DeleteBill.Click += new System.EventHandler(_action.doDeleteBill);
            this.CheckBill.Click += new System.EventHandler(_action.doCheckBill);
            this.ReturnCheckBill.Click += new System.EventHandler(_action.doReturnCheckBill);
        }
    }
}
