/*
 * Binds screen layouts to their action classes: each form overrides InitializeAction to look up
 * controls by name with GetControl and subscribe event handlers. The control names must match the
 * names in the loaded layout. Controls kept as internal fields can be reached from other code in
 * the same assembly. Controls held only in locals are fetched just so their events can be wired.
 * Each method casts this.Action to the form's own action type before wiring, so the form must be
 * paired with that action class or the cast throws InvalidCastException.
 */
using CarpaServer.Report.Proxy;
using SelneFen.Base;
namespace CarpaClient.Logistics
{
    /// <summary>
    /// Query screen for a tree-style grid: a query button, a line-view button and a detail view
    /// reached two ways, all handled by loadedGoodsKPI_TreeAction.
    /// </summary>
    public class loadedGoodsKPI_TreeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnLine;

        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnLine = this.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast fixes the pairing: every handler below is a method on this action instance,
            // so the form and action share state only through that object.
            var action = (loadedGoodsKPI_TreeAction)this.Action;
            // RowMouseEnter passes the entered row in DataGridRowMouseEnterEventArgs, so
            // doRowMouseEnter can act on the row under the pointer rather than the selected row.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // Only double-clicks that do not drill into a next layer reach doShowDetail; button2
            // below is bound to the same handler, so both paths must work with either the grid or
            // the button as sender.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            button1.Click += new System.EventHandler(action.doQueryClick);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            button2.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}

namespace CarpaClient.PersonalHomePage
{
    /// <summary>
    /// Personal home page with pending and auditing lists, hint images and a checkbox, driven by
    /// PersonalHomePageAction.
    /// </summary>
    public class PersonalHomePageForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HSpacer topHspacer;
        internal Galbenia.Windows.Controls.CheckBox isOpenPage;
        internal Galbenia.Windows.Controls.HLine tophline;
        internal Galbenia.Windows.Controls.Label mypending;
        internal Galbenia.Windows.Controls.Label mypendinglist;
        internal Galbenia.Windows.Controls.Label myauditinglist;
        internal Galbenia.Windows.Controls.Image gatheringhit;
        internal Galbenia.Windows.Controls.Image saleorderhit;
        internal Galbenia.Windows.Controls.Image upstockhit;
        internal Galbenia.Windows.Controls.Image btypealarmht;
        internal Galbenia.Windows.Controls.VSpacer LeftVSpacer;
        internal Galbenia.Windows.Controls.Run r;

        protected override void InitializeAction()
        {
            this.topHspacer = this.GetControl<Galbenia.Windows.Controls.HSpacer>("topHspacer");
            this.isOpenPage = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isOpenPage");
            this.tophline = this.GetControl<Galbenia.Windows.Controls.HLine>("tophline");
            this.mypending = this.GetControl<Galbenia.Windows.Controls.Label>("mypending");
            this.mypendinglist = this.GetControl<Galbenia.Windows.Controls.Label>("mypendinglist");
            this.myauditinglist = this.GetControl<Galbenia.Windows.Controls.Label>("myauditinglist");
            this.gatheringhit = this.GetControl<Galbenia.Windows.Controls.Image>("gatheringhit");
            // The numbered labels interleave with the hint images in lookup order; they live only
            // as locals because nothing here needs them beyond their Click subscription.
            var label1 = this.GetControl<Galbenia.Windows.Controls.Label>("__label1");
            this.saleorderhit = this.GetControl<Galbenia.Windows.Controls.Image>("saleorderhit");
            var label2 = this.GetControl<Galbenia.Windows.Controls.Label>("__label2");
            this.upstockhit = this.GetControl<Galbenia.Windows.Controls.Image>("upstockhit");
            var label3 = this.GetControl<Galbenia.Windows.Controls.Label>("__label3");
            this.btypealarmht = this.GetControl<Galbenia.Windows.Controls.Image>("btypealarmht");
            var label4 = this.GetControl<Galbenia.Windows.Controls.Label>("__label4");
            var label5 = this.GetControl<Galbenia.Windows.Controls.Label>("__label5");
            var label6 = this.GetControl<Galbenia.Windows.Controls.Label>("__label6");
            var label7 = this.GetControl<Galbenia.Windows.Controls.Label>("__label7");
            var label8 = this.GetControl<Galbenia.Windows.Controls.Label>("__label8");
            var label9 = this.GetControl<Galbenia.Windows.Controls.Label>("__label9");
            this.LeftVSpacer = this.GetControl<Galbenia.Windows.Controls.VSpacer>("LeftVSpacer");
            this.r = this.GetControl<Galbenia.Windows.Controls.Run>("r");
            var action = (PersonalHomePageAction)this.Action;
            // doload runs once the form has loaded, after every control lookup in this method has
            // already finished.
            this.Loaded += new System.EventHandler(action.doload);
            this.isOpenPage.Click += new System.EventHandler(action.doNextOpen);
            // Eleven labels (mypendinglist, myauditinglist and __label1 to __label9) all share
            // doLableClick, so that handler has to tell them apart by the sender it receives.
            this.mypendinglist.Click += new System.EventHandler(action.doLableClick);
            this.myauditinglist.Click += new System.EventHandler(action.doLableClick);
            label1.Click += new System.EventHandler(action.doLableClick);
            label2.Click += new System.EventHandler(action.doLableClick);
            label3.Click += new System.EventHandler(action.doLableClick);
            label4.Click += new System.EventHandler(action.doLableClick);
            label5.Click += new System.EventHandler(action.doLableClick);
            label6.Click += new System.EventHandler(action.doLableClick);
            label7.Click += new System.EventHandler(action.doLableClick);
            label8.Click += new System.EventHandler(action.doLableClick);
            label9.Click += new System.EventHandler(action.doLableClick);
        }
    }
}

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Coupon detail report filter with date range, selectors, coupon-kind checkboxes and
    /// saved-scheme controls, backed by CouponDetailReportAction.
    /// </summary>
    public class CouponDetailReportForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.CheckBox djq;
        internal Galbenia.Windows.Controls.CheckBox zkq;
        internal Galbenia.Windows.Controls.CheckBox dhq;
        internal Galbenia.Windows.Controls.XWSelectorEdit CouponName;
        internal Galbenia.Windows.Controls.TextEdit CouponUserCode;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// Every control is fetched into a field, but only btnOk receives a handler in this method.
        /// </summary>
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.djq = this.GetControl<Galbenia.Windows.Controls.CheckBox>("djq");
            this.zkq = this.GetControl<Galbenia.Windows.Controls.CheckBox>("zkq");
            this.dhq = this.GetControl<Galbenia.Windows.Controls.CheckBox>("dhq");
            this.CouponName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CouponName");
            this.CouponUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("CouponUserCode");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            var action = (CouponDetailReportAction)this.Action;
            // doConfirm is the single entry point subscribed here; the filter values it works with
            // sit in the fields assigned above.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

namespace CarpaClient.Account
{
    /// <summary>
    /// Report-style list with a title, a grid, a ReportAction and a spacer named for printing,
    /// bound to LineTemplateListAction.
    /// </summary>
    public class LineTemplateListForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// HiddenField holds a value on the form without displaying it.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction LineTemplateList;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.LineTemplateList = this.GetControl<Galbenia.Windows.Controls.ReportAction>("LineTemplateList");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            var action = (LineTemplateListAction)this.Action;
        }
    }
}

namespace CarpaClient.Base
{
    //商业往来－单位－业务往来数据-业务往来数据管理【》批量删除业务往来单位】
    public class BatchDeleteBtypeQueryForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Filter fields in this panel sit above the grid; button1 applies them through doFilter.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel baseinfo;
        internal Galbenia.Windows.Controls.TextEdit edUserCode;
        internal Galbenia.Windows.Controls.TextEdit edFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit atypeid;
        internal Galbenia.Windows.Controls.RadioButtonList isStop;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.HSpacer hpPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.HSpacer hpNext;

        /// <summary>
        /// Selection screen with layered navigation (previous and next layer buttons) and a
        /// multi-select column; button2 hands the result to doConfirm.
        /// </summary>
        protected override void InitializeAction()
        {
            this.baseinfo = this.GetControl<Galbenia.Windows.Controls.VPanel>("baseinfo");
            this.edUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            this.edFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            this.atypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("atypeid");
            this.isStop = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isStop");
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The grid's multi-select column is a separate control under a generated name and has
            // to be fetched on its own so its Change event can be wired below.
            var multiSelectColumn = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.hpPre = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hpPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.hpNext = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hpNext");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var action = (BatchDeleteBtypeQueryAction)this.Action;
            // Loading and Loaded are separate hooks, so doFormLoading can prepare state before
            // doFormLoaded runs.
            this.Loading += new System.EventHandler(action.doFormLoading);
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            button1.Click += new System.EventHandler(action.doFilter);
            // Here Enter on a row and a non-layer double-click go to different handlers;
            // doEnterPress gets CancelEventArgs and can use Cancel, unlike doRowDbClick.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDbClick);
            // LayerChanging fires before the grid switches layers, with
            // XWGridLayerChangingEventArgs describing the change.
            this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.DoLayerChanging);
            // BeforeDataBind lets doBindHistoryData adjust data before the grid binds it.
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            // RowRendering is raised per row as it is drawn, so doRowRendering can style rows one
            // by one.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            multiSelectColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            button2.Click += new System.EventHandler(action.doConfirm);
        }
    }



    ///<summary>
    ///自定义辅助核算项目
    ///</summary>
    public class CustomAssistCheckItemsForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.VBlock ItemVBlock;
        internal Galbenia.Windows.Controls.XWGrid ItemGrid;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDeleted;
        internal Galbenia.Windows.Controls.VBlock DetailsVBlock;
        internal Galbenia.Windows.Controls.XWGrid DetailsGrid;
        internal Galbenia.Windows.Controls.Button btnDetailsAdd;
        internal Galbenia.Windows.Controls.Button btnDetailsCopyAdd;
        internal Galbenia.Windows.Controls.Button btnDetailsEdit;
        internal Galbenia.Windows.Controls.Button btnDetailsSort;
        internal Galbenia.Windows.Controls.Button btnDetailsDeleted;

        /// <summary>
        /// Master-detail editor: ItemGrid lists items and DetailsGrid their details, each with its
        /// own add, edit and delete buttons, plus copy-add and sort for details.
        /// </summary>
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.ItemVBlock = this.GetControl<Galbenia.Windows.Controls.VBlock>("ItemVBlock");
            this.ItemGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("ItemGrid");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDeleted = this.GetControl<Galbenia.Windows.Controls.Button>("btnDeleted");
            this.DetailsVBlock = this.GetControl<Galbenia.Windows.Controls.VBlock>("DetailsVBlock");
            this.DetailsGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("DetailsGrid");
            this.btnDetailsAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnDetailsAdd");
            this.btnDetailsCopyAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnDetailsCopyAdd");
            this.btnDetailsEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnDetailsEdit");
            this.btnDetailsSort = this.GetControl<Galbenia.Windows.Controls.Button>("btnDetailsSort");
            this.btnDetailsDeleted = this.GetControl<Galbenia.Windows.Controls.Button>("btnDetailsDeleted");
            // The action type is written with its SelneFen.Base namespace, which the using
            // directive at the top also imports.
            var action = (SelneFen.Base.CustomAssistCheckItemsAction)this.Action;
            // Changing the selected item raises doItemChange, so detail buttons work against
            // whatever item the handler loads.
            this.ItemGrid.SelectionChanged += new System.EventHandler(action.doItemChange);
            this.btnAdd.Click += new System.EventHandler(action.doAdd);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDeleted.Click += new System.EventHandler(action.doDeleted);
            // DetailsGrid uses the plain RowDoubleClick event, not the non-next-layer variant the
            // other grids use.
            this.DetailsGrid.RowDoubleClick += new System.EventHandler(action.doShowDetails);
            this.btnDetailsAdd.Click += new System.EventHandler(action.doDetailsAdd);
            this.btnDetailsCopyAdd.Click += new System.EventHandler(action.doDetailsCopyAdd);
            this.btnDetailsEdit.Click += new System.EventHandler(action.doDetailsEdit);
            this.btnDetailsSort.Click += new System.EventHandler(action.doDetailsSort);
            this.btnDetailsDeleted.Click += new System.EventHandler(action.doDetailsDeleted);
        }
    }   
}

namespace CarpaClient.Common
{
    /// <summary>
    /// Carriage unit picker: search text, a result grid and buttons to query, add a unit and
    /// confirm a row, all handled by CarriageUnitSelectorAction.
    /// </summary>
    public class CarriageUnitSelectorForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// usercode and fullname are hidden, so they can hold values that are never shown on
        /// screen.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField usercode;
        internal Galbenia.Windows.Controls.HiddenField fullname;
        internal Galbenia.Windows.Controls.TextEdit content;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.usercode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.content = this.GetControl<Galbenia.Windows.Controls.TextEdit>("content");
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            var action = (CarriageUnitSelectorAction)this.Action;
            // doQuery is bound both as EventHandler<EnterPressEventArgs> and as plain EventHandler
            // for button1, so under C# delegate variance its second parameter can only be
            // EventArgs or a base type; pressing Enter in the search box and clicking the button
            // run the same query.
            this.content.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doQuery);
            button1.Click += new System.EventHandler(action.doQuery);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDbClick);
            // doRowDbClick serves the double-click, Enter on a row and button3; since one binding
            // is EventHandler, the handler cannot see the Cancel flag of the CancelEventArgs
            // without a cast.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
            // button2 leads to doAddCarriageUnitype, the one handler here not shared with another
            // control.
            button2.Click += new System.EventHandler(action.doAddCarriageUnitype);
            button3.Click += new System.EventHandler(action.doRowDbClick);
        }
    }
}
