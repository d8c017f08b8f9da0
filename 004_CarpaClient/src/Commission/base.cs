/*
 * Binds several screens' layout controls to typed fields and routes their events to each screen's
 * action object. Each form overrides InitializeAction, looks up each control by its string name
 * with GetControl and stores it in an internal field. It then casts this.Action to the action
 * class paired with that form and subscribes that action's handler methods to grid, button or form
 * events. The fields are internal, so other code in the same assembly can reach the controls after
 * initialization. The lookups come before the event wiring, because the wiring reads fields such
 * as btnOk and grid that only hold a control once they are assigned.
 */
using SelneFen.Base;
namespace CarpaClient.Commission
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Fetches a single grid control and subscribes no event handlers, so the action gets no
    /// callbacks through this method.
    /// </summary>
    public class ShowStSerialCountBaseForm : Form
    {
        internal XWGrid grid;
        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code and step over
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            // The explicit cast needs this.Action to be a ShowStSerialCountBaseAction or a derived
            // type; any other action type makes it throw InvalidCastException.
            ShowStSerialCountBaseAction a = (ShowStSerialCountBaseAction)(this.Action);
        }
    }
}
namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Holds the query inputs: two hidden fields, a scheme grid with save, delete, show and default
    /// buttons, a currency drop-down, a block of check boxes and an IncludeQc option.
    /// </summary>
    public class BillDzCxInputForm : Form
    {
        internal HiddenField ntype;
        internal HiddenField btypeall;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal DropDownEdit accurrency;
        internal CheckBox xs;
        internal CheckBox xt;
        internal CheckBox xh;
        internal CheckBox wj;
        internal CheckBox ls;
        internal CheckBox saleback;
        internal HPanel combinbill;
        internal CheckBox zhxs;
        internal CheckBox zhxsth;
        internal CheckBox xsfp;
        internal CheckBox cg;
        internal CheckBox ct;
        internal CheckBox ch;
        internal CheckBox sj;
        internal CheckBox cgfp;
        internal CheckBox IncludeQc;
        internal Button defaultScheme;
        internal Button btnOk;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Each string passed to GetControl has to match a control name in the form's layout,
            // and each field takes the same name as its string.
            this.ntype = this.GetControl<HiddenField>("ntype");
            this.btypeall = this.GetControl<HiddenField>("btypeall");
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.accurrency = this.GetControl<DropDownEdit>("accurrency");
            this.xs = this.GetControl<CheckBox>("xs");
            this.xt = this.GetControl<CheckBox>("xt");
            this.xh = this.GetControl<CheckBox>("xh");
            this.wj = this.GetControl<CheckBox>("wj");
            this.ls = this.GetControl<CheckBox>("ls");
            this.saleback = this.GetControl<CheckBox>("saleback");
            this.combinbill = this.GetControl<HPanel>("combinbill");
            this.zhxs = this.GetControl<CheckBox>("zhxs");
            this.zhxsth = this.GetControl<CheckBox>("zhxsth");
            this.xsfp = this.GetControl<CheckBox>("xsfp");
            this.cg = this.GetControl<CheckBox>("cg");
            this.ct = this.GetControl<CheckBox>("ct");
            this.ch = this.GetControl<CheckBox>("ch");
            this.sj = this.GetControl<CheckBox>("sj");
            this.cgfp = this.GetControl<CheckBox>("cgfp");
            this.IncludeQc = this.GetControl<CheckBox>("IncludeQc");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            this.btnOk = this.GetControl<Button>("btnOk");
            BillDzCxInputAction a = (BillDzCxInputAction)(this.Action);
            // Of all the controls fetched above, only btnOk gets a handler here, and its Click
            // goes to doConfirm; the scheme buttons and check boxes get no subscriptions in this
            // method.
            this.btnOk.Click += new System.EventHandler(a.doConfirm);
        }
    }
    /// <summary>
    /// Has the same scheme section as BillDzCxInputForm, but the filter is a Startdate and Enddate
    /// range plus one Stype selector instead of check boxes.
    /// </summary>
    public class IncExpInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit Startdate;
        internal DateEdit Enddate;
        internal HPanel sPanel;
        internal XWSelectorEdit Stype;
        internal Button defaultScheme;
        internal Button btnOk;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.Startdate = this.GetControl<DateEdit>("Startdate");
            this.Enddate = this.GetControl<DateEdit>("Enddate");
            this.sPanel = this.GetControl<HPanel>("sPanel");
            this.Stype = this.GetControl<XWSelectorEdit>("Stype");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            this.btnOk = this.GetControl<Button>("btnOk");
            IncExpInputAction a = (IncExpInputAction)(this.Action);
            // As in BillDzCxInputForm, btnOk is the only control wired here, and it calls
            // doConfirm.
            this.btnOk.Click += new System.EventHandler(a.doConfirm);
        }
    }
    /// <summary>
    /// Shows a grid with a title label, date-range labels and print controls; a bill can be opened
    /// in two ways, and both go through doShowBill.
    /// </summary>
    public class AccountTimeDetailForm : Form
    {
        internal Label repLabel;
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printGrid;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = this.GetControl<Label>("repLabel");
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printGrid = this.GetControl<ReportAction>("printGrid");
            // __button1 is held only in a local, not a field, so no other code reaches this button
            // through the form; the local exists to receive the Click subscription below.
            Button _RButton1 = this.GetControl<Button>("__button1");
            AccountTimeDetailAction a = (AccountTimeDetailAction)(this.Action);
            // Double-clicking a grid row and clicking __button1 both call doShowBill, so any
            // change to doShowBill affects both paths.
            this.grid.RowDoubleClick += new System.EventHandler(a.doShowBill);
            // RowMouseEnter uses the generic EventHandler with DataGridRowMouseEnterEventArgs, so
            // the handler receives row-specific arguments rather than plain EventArgs.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(a.doRowMouseEnter);
            _RButton1.Click += new System.EventHandler(a.doShowBill);
        }
    }
    public class IncExpListBaseForm : Form
    {
        internal HiddenField type;
        internal TextLabel sfullname;
        internal Label cxrq;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnConfig;
        internal Button btnMx;
        internal Button btnLine;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.type = this.GetControl<HiddenField>("type");
            this.sfullname = this.GetControl<TextLabel>("sfullname");
            this.cxrq = this.GetControl<Label>("cxrq");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnConfig = this.GetControl<Button>("btnConfig");
            this.btnMx = this.GetControl<Button>("btnMx");
            this.btnLine = this.GetControl<Button>("btnLine");
            IncExpListBaseAction a = (IncExpListBaseAction)(this.Action);
            // DoLoading is subscribed to the form's own Loading event, so it runs whenever the
            // form raises Loading rather than from a button.
            this.Loading += new System.EventHandler(a.DoLoading);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(a.doMouseEnter);
            // NonNextLayerDoubleClick on the grid and btnMx both go to doShowDetail, while
            // btnConfig goes to doGridPagerRefresh and btnLine goes to doShowLine.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(a.doShowDetail);
            this.btnConfig.Click += new System.EventHandler(a.doGridPagerRefresh);
            this.btnMx.Click += new System.EventHandler(a.doShowDetail);
            this.btnLine.Click += new System.EventHandler(a.doShowLine);
        }
    }
}
namespace CarpaClient.PriceProtect
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Shows a grid under a title, date-range labels and a type label, with four buttons looked up
    /// by generic names.
    /// </summary>
    public class PriceProtectSetForm : Form
    {
        internal Label titletext;
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.titletext = this.GetControl<Label>("titletext");
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            // The four buttons are kept only as locals, so the Click wiring below is the one place
            // that records what each does: __button1 calls doInput, __button2 doAdd, __button3
            // doMod and __button4 doDel.
            Button _RButton1 = this.GetControl<Button>("__button1");
            Button _RButton2 = this.GetControl<Button>("__button2");
            Button _RButton3 = this.GetControl<Button>("__button3");
            Button _RButton4 = this.GetControl<Button>("__button4");
            PriceProtectSetAction a = (PriceProtectSetAction)(this.Action);
            // Row double-click and __button3 share doMod, so a row can be edited from either the
            // grid or the button.
            this.grid.RowDoubleClick += new System.EventHandler(a.doMod);
            _RButton1.Click += new System.EventHandler(a.doInput);
            _RButton2.Click += new System.EventHandler(a.doAdd);
            _RButton3.Click += new System.EventHandler(a.doMod);
            _RButton4.Click += new System.EventHandler(a.doDel);
        }
    }
}
