/*
 * Binds several declared forms to their controls and to the action objects that handle their
 * events. Most forms override InitializeAction to look up named controls with GetControl<T>, keep
 * some of them in internal fields, cast this.Action to a form-specific action type, and subscribe
 * that action's methods to control events. The forms hold no logic of their own; all behaviour
 * runs in the action handlers. In each method the lookups come before the wiring, so every field
 * is set before any handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.Auditing
{
    /// <summary>
    /// Date-range input form whose one button sends Click to AuditingBillInputAction.doConfirm; the
    /// date editors and panels sit in internal fields that other types in the assembly, the action
    /// included, can reach.
    /// </summary>
    public class AuditingBillInputForm : Form
    {
        protected override void InitializeAction()
        {
            // The name string and the type argument are the only link between each field and the
            // form's declared controls, so both must be kept in step with that declaration.
            this.repLabel = base.GetControl<Label>("repLabel");
            this.showYear = base.GetControl<HPanel>("showYear");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<VPanel>("stypePanel");
            //
            // AuditingBillInputForm
            //
            Button button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action holds a non-null object of any other
            // type, so each form depends on being paired with its own action class.
            AuditingBillInputAction action = (AuditingBillInputAction)this.Action;
            // += adds a subscription rather than replacing one, so each run of InitializeAction
            // attaches doConfirm one more time.
            button1.Click += new EventHandler(action.doConfirm);
        }
        /// <summary>
        /// Assigned only in InitializeAction, so this and the fields below stay null until it has
        /// run.
        /// </summary>
        internal Label repLabel;
        internal HPanel showYear;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal VPanel stypePanel;
    }
}
namespace CarpaClient.Account
{
    /// <summary>
    /// Input form with a panel, a check box and an OK button whose Click goes to
    /// DepYfCxInputAction.doConfirm.
    /// </summary>
    public class DepYfCxInputForm : Form
    {
        protected override void InitializeAction()
        {
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.bhys = base.GetControl<CheckBox>("bhys");
            this.btnOk = base.GetControl<Button>("btnOk");
            //
            // DepYfCxInputForm
            //
            DepYfCxInputAction action = (DepYfCxInputAction)this.Action;
            // Uses the btnOk field set above; if the lookup came after this line, btnOk would
            // still be null here.
            btnOk.Click += new EventHandler(action.doConfirm);
        }
        internal HPanel stypePanel;
        internal CheckBox bhys;
        internal Button btnOk;
    }
}
namespace CarpaClient.Account 
{
    /// <summary>
    /// Report form built around an XWGrid. doShowDetail is reached two ways, through the grid's
    /// NonNextLayerDoubleClick event and through btnMx, so both paths share one handler and its
    /// behaviour.
    /// </summary>
    public class Js_ExpAllocateReportForm : Form
    {
        protected override void InitializeAction()
        {
            // parid, btnPrint, printPannel and layername are stored in fields but get no event
            // wiring in this method.
            this.parid = base.GetControl<HiddenField>("parid");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.layername = base.GetControl<XWNextLayerButton>("layername");
            this.btnStype = base.GetControl<Button>("btnStype");
            this.btnMx = base.GetControl<Button>("btnMx");
            //
            // Js_ExpAllocateReportForm
            //
            Js_ExpAllocateReportAction action = (Js_ExpAllocateReportAction)this.Action;
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            // Because the delegate is EventHandler<DataGridRowMouseEnterEventArgs>,
            // action.RowMouseEnter must accept that argument type or a base type of it.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            this.btnStype.Click += new EventHandler(action.doShowStypeSelect);
            this.btnMx.Click += new EventHandler(action.doShowDetail);
        }
        internal HiddenField parid;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWNextLayerButton layername;
        internal Button btnStype;
        internal Button btnMx;
    }
}
namespace CarpaClient.Account 
{
    /// <summary>
    /// List form with previous and next layer buttons and four buttons known only by their
    /// "__buttonN" names. The grid's NonNextLayerDoubleClick and __button2 both go to doShowDetail.
    /// </summary>
    public class DepYsCxDwListForm : Form
    {
        protected override void InitializeAction()
        {
            this.strHint = base.GetControl<HiddenField>("strHint");
            this.hint = base.GetControl<Label>("hint");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            // These four buttons are held only in locals. Which handler each one gets depends on
            // its name, so swapping two names swaps what the buttons do.
            Button button1 = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            //
            // DepYsCxDwListForm
            //
            DepYsCxDwListAction action = (DepYsCxDwListAction)this.Action;
            // The row handler here is doRowMouseEnter, while the report form above uses a method
            // named RowMouseEnter on its own action.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            button1.Click += new EventHandler(action.doFilter);
            button2.Click += new EventHandler(action.doShowDetail);
            button3.Click += new EventHandler(action.doHistory);
            button4.Click += new EventHandler(action.doShowLine);
        }
        internal HiddenField strHint;
        internal Label hint;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
    }
}
namespace CarpaClient.Account 
{
    /// <summary>
    /// Looks up no controls and wires no events. The cast still checks at initialization that
    /// Action is a BillDzCxGcSpAction.
    /// </summary>
    public class BillDzCxGcSpForm : Form
    {
        protected override void InitializeAction()
        {
            //
            // BillDzCxGcSpForm
            //
            BillDzCxGcSpAction action = (BillDzCxGcSpAction)this.Action;
        }
    }
}
namespace CarpaClient.Account 
{
    /// <summary>
    /// Date-range input form with saved-scheme controls, three XWSelectorEdit fields, a currency
    /// DropDownEdit, radio buttons zy and dw, ten NumberEdit fields d2 to d11, and an OK button
    /// routed to doConfirm.
    /// </summary>
    public class AccountTimeInputForm : Form
    {
        protected override void InitializeAction()
        {
            this.btypeall = base.GetControl<HiddenField>("btypeall");
            // schemePanel, SchemeGrid, saveAsScheme, delectScheme, showScheme and defaultScheme
            // are fetched into fields, but none of them is wired in this method.
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.datstartdate = base.GetControl<DateEdit>("datstartdate");
            this.datenddate = base.GetControl<DateEdit>("datenddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.etypeFullName = base.GetControl<XWSelectorEdit>("etypeFullName");
            this.btypeFullName = base.GetControl<XWSelectorEdit>("btypeFullName");
            this.accurrency = base.GetControl<DropDownEdit>("accurrency");
            this.zy = base.GetControl<RadioButton>("zy");
            this.dw = base.GetControl<RadioButton>("dw");
            this.d2 = base.GetControl<NumberEdit>("d2");
            this.d3 = base.GetControl<NumberEdit>("d3");
            this.d4 = base.GetControl<NumberEdit>("d4");
            this.d5 = base.GetControl<NumberEdit>("d5");
            this.d6 = base.GetControl<NumberEdit>("d6");
            this.d7 = base.GetControl<NumberEdit>("d7");
            this.d8 = base.GetControl<NumberEdit>("d8");
            this.d9 = base.GetControl<NumberEdit>("d9");
            this.d10 = base.GetControl<NumberEdit>("d10");
            this.d11 = base.GetControl<NumberEdit>("d11");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            //
            // AccountTimeInputForm
            //
            AccountTimeInputAction action = (AccountTimeInputAction)this.Action;
            // Each radio button sends both Change and DataBind to doChangeRadio. The handler
            // therefore runs when the user switches option and also when bound data sets the
            // buttons, not only on user input.
            this.zy.Change += new EventHandler(action.doChangeRadio);
            this.zy.DataBind += new EventHandler(action.doChangeRadio);
            this.dw.Change += new EventHandler(action.doChangeRadio);
            this.dw.DataBind += new EventHandler(action.doChangeRadio);

            // Only the even-numbered editors d2, d4, d6, d8 and d10 raise doChangeValue on Change;
            // d3, d5, d7, d9 and d11 are looked up but get no handler here.
            this.d2.Change += new EventHandler(action.doChangeValue);
            this.d4.Change += new EventHandler(action.doChangeValue);
            this.d6.Change += new EventHandler(action.doChangeValue);
            this.d8.Change += new EventHandler(action.doChangeValue);
            this.d10.Change += new EventHandler(action.doChangeValue);
            // btnOk is read from the field assigned in the lookup block, which must therefore stay
            // above this line.
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
        internal HiddenField btypeall;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit datstartdate;
        internal DateEdit datenddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit btypeFullName;
        internal DropDownEdit accurrency;
        internal RadioButton zy;
        internal RadioButton dw;
        internal NumberEdit d2;
        internal NumberEdit d3;
        internal NumberEdit d4;
        internal NumberEdit d5;
        internal NumberEdit d6;
        internal NumberEdit d7;
        internal NumberEdit d8;
        internal NumberEdit d9;
        internal NumberEdit d10;
        internal NumberEdit d11;
        internal Button defaultScheme;
        internal Button btnOk;
    }
}
namespace CarpaClient.Account 
{
    /// <summary>
    /// Settings form made of check boxes plus one HPanel, CombinBill. The only event wired is
    /// __button1's Click to doConfirm; no check box gets a handler of its own here.
    /// </summary>
    public class AccountBillConfigForm : Form
    {
        protected override void InitializeAction()
        {
            this.xsskd = base.GetControl<CheckBox>("xsskd");
            this.lsd = base.GetControl<CheckBox>("lsd");
            this.xsckd = base.GetControl<CheckBox>("xsckd");
            this.xsthd = base.GetControl<CheckBox>("xsthd");
            this.flzxd = base.GetControl<CheckBox>("flzxd");
            this.xshhd = base.GetControl<CheckBox>("xshhd");
            this.qtsrd = base.GetControl<CheckBox>("qtsrd");
            this.gdzcbmd = base.GetControl<CheckBox>("gdzcbmd");
            this.yskjsd = base.GetControl<CheckBox>("yskjsd");
            this.yskzjd = base.GetControl<CheckBox>("yskzjd");
            this.wtdxjsd = base.GetControl<CheckBox>("wtdxjsd");
            this.kjpz = base.GetControl<CheckBox>("kjpz");
            this.jbzxd = base.GetControl<CheckBox>("jbzxd");
            this.zjghd = base.GetControl<CheckBox>("zjghd");
            this.wxqjd = base.GetControl<CheckBox>("wxqjd");
            this.smwxd = base.GetControl<CheckBox>("smwxd");
            this.yskd = base.GetControl<CheckBox>("yskd");
            this.lsth = base.GetControl<CheckBox>("lsth");
            this.czd = base.GetControl<CheckBox>("czd");
            this.gdzcjs = base.GetControl<CheckBox>("gdzcjs");
            this.czd312 = base.GetControl<CheckBox>("czd312");
            this.arapchange = base.GetControl<CheckBox>("arapchange");
            this.saleReceipt = base.GetControl<CheckBox>("saleReceipt");
            // CombinBill is fetched among the check boxes but as an HPanel. Copying the
            // neighbouring CheckBox lines onto it would ask GetControl for the wrong control type.
            this.CombinBill = base.GetControl<HPanel>("CombinBill");
            this.xs12 = base.GetControl<CheckBox>("xs12");
            this.xs46 = base.GetControl<CheckBox>("xs46");
            this.yhqck = base.GetControl<CheckBox>("yhqck");
            this.yhqth = base.GetControl<CheckBox>("yhqth");
            this.fyd = base.GetControl<CheckBox>("fyd");
            Button button1 = base.GetControl<Button>("__button1");
            //
            // AccountBillConfigForm
            //
            AccountBillConfigAction action = (AccountBillConfigAction)this.Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
        internal CheckBox xsskd;
        internal CheckBox lsd;
        internal CheckBox xsckd;
        internal CheckBox xsthd;
        internal CheckBox flzxd;
        internal CheckBox xshhd;
        internal CheckBox qtsrd;
        internal CheckBox gdzcbmd;
        internal CheckBox yskjsd;
        internal CheckBox yskzjd;
        internal CheckBox wtdxjsd;
        internal CheckBox kjpz;
        internal CheckBox jbzxd;
        internal CheckBox zjghd;
        internal CheckBox wxqjd;
        internal CheckBox smwxd;
        internal CheckBox yskd;
        internal CheckBox lsth;
        internal CheckBox czd;
        internal CheckBox gdzcjs;
        internal CheckBox czd312;
        internal CheckBox arapchange;
        internal CheckBox saleReceipt;
        internal HPanel CombinBill;
        internal CheckBox xs12;
        internal CheckBox xs46;
        internal CheckBox yhqck;
        internal CheckBox yhqth;
        internal CheckBox fyd;
    }
}
namespace CarpaClient.PriceInfo 
{
    /// <summary>
    /// Price-tracking query form. Its Loading event goes to DoFormLoading, and ten buttons each go
    /// to their own action handler: eight held in locals, while pricetrackcopy and importData are
    /// kept as fields.
    /// </summary>
    public class PriceTrackCxForm : Form
    {
        protected override void InitializeAction()
        {
            this.btype_value = base.GetControl<HiddenField>("btype_value");
            this.STypeID = base.GetControl<TextLabel>("STypeID");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // Like the other "__buttonN" lookups, these eight are held only in locals, so the
            // subscriptions below are their only remaining use.
            Button button1 = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            Button button6 = base.GetControl<Button>("__button6");
            Button button7 = base.GetControl<Button>("__button7");
            Button button8 = base.GetControl<Button>("__button8");
            this.pricetrackcopy = base.GetControl<Button>("pricetrackcopy");
            this.importData = base.GetControl<Button>("importData");
            //
            // PriceTrackCxForm
            //
            PriceTrackCxAction action = (PriceTrackCxAction)this.Action;
            // The form subscribes to its own Loading event here, so DoFormLoading runs only if
            // Loading is raised after InitializeAction has run.
            this.Loading += new EventHandler(action.DoFormLoading);
            // __button1 to __button8 map in order to doFilter, doFilterPtype, doFilterBtype,
            // doAdd, doModify, doBatchModify, doDel and doBatchDel. The number in each control
            // name decides which command that button runs.
            button1.Click += new EventHandler(action.doFilter);
            button2.Click += new EventHandler(action.doFilterPtype);
            button3.Click += new EventHandler(action.doFilterBtype);
            button4.Click += new EventHandler(action.doAdd);
            button5.Click += new EventHandler(action.doModify);
            button6.Click += new EventHandler(action.doBatchModify);
            button7.Click += new EventHandler(action.doDel);
            button8.Click += new EventHandler(action.doBatchDel);
            // pricetrackcopy and importData are read from the fields assigned above, so their
            // lookups must stay before these two lines.
            pricetrackcopy.Click += new EventHandler(action.doPriceTrackCopy);
            importData.Click += new EventHandler(action.doImportData);
        }
        internal HiddenField btype_value;
        internal TextLabel STypeID;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button pricetrackcopy;
        internal Button importData;
    }
}
