/*
 * Looks up the selector form's named controls, keeps most of them in internal fields, and wires
 * form, grid, tree, checkbox, radio-list and button events to methods on PtypeSelectorAction. The
 * form does no work itself. Loading, querying, layer navigation, adding, row handling, cell
 * rendering and tree-driven refresh all run in the action. Three buttons and the grid's
 * multi-select column are held only in locals, so they can be reached only through the handlers
 * attached to them here.
 */
using Carpa.Silverlight;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class PtypeSelectorForm : Form
    {
        internal HiddenField mPty;
        internal HiddenField ishave;
        internal VPanel mainPanel;
        internal TextEdit usercode;
        internal TextEdit pfullname;
        internal TextEdit entrycode;
        internal TextEdit dwgno;
        internal TextEdit area;
        internal TextEdit type;
        internal TextEdit standard;
        internal XWSelectorEdit selectptypecategory;
        internal HPanel Hstype;
        internal XWSelectorEdit stype;
        internal TextEdit generaltype;
        internal TextEdit generaldwgno;
        internal CheckBox isshowzero;
        internal CheckBox isall;
        internal TextLabel TreePath;
        internal RadioButtonList ShowType;
        internal TreeView tree1;
        internal VPanel showTreePanel;
        internal SpeedButton showTree;
        internal FXGrid grid;
        internal Label RedTip;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;
        internal Button btnAddLeaf;
        internal Button btnAddType;

        public PtypeSelectorForm()
        {
        }

        /// <summary>
        /// The constructor assigns nothing, so every field stays null until this method runs. All
        /// lookups come before the event wiring below, which needs the controls to be non-null.
        /// </summary>
        protected override void InitializeAction()
        {
            mPty = GetControl<HiddenField>("mPty");
            ishave = GetControl<HiddenField>("ishave");
            mainPanel = GetControl<VPanel>("mainPanel");
            usercode = GetControl<TextEdit>("usercode");
            pfullname = GetControl<TextEdit>("pfullname");
            entrycode = GetControl<TextEdit>("entrycode");
            dwgno = GetControl<TextEdit>("dwgno");
            area = GetControl<TextEdit>("area");
            type = GetControl<TextEdit>("type");
            standard = GetControl<TextEdit>("standard");
            selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            Hstype = GetControl<HPanel>("Hstype");
            stype = GetControl<XWSelectorEdit>("stype");
            generaltype = GetControl<TextEdit>("generaltype");
            generaldwgno = GetControl<TextEdit>("generaldwgno");
            // Buttons known only by a "__buttonN" name are kept as locals. This one's Click goes
            // to doQuery further down.
            Button queryButton = GetControl<Button>("__button1");
            isshowzero = GetControl<CheckBox>("isshowzero");
            isall = GetControl<CheckBox>("isall");
            Button treePathButton = GetControl<Button>("__button2");
            TreePath = GetControl<TextLabel>("TreePath");
            ShowType = GetControl<RadioButtonList>("ShowType");
            tree1 = GetControl<TreeView>("tree1");
            showTreePanel = GetControl<VPanel>("showTreePanel");
            showTree = GetControl<SpeedButton>("showTree");
            grid = GetControl<FXGrid>("grid");
            // The grid's multi-select column is fetched by its composite name so that its Change
            // event can be routed to doCheckSelect.
            MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            RedTip = GetControl<Label>("RedTip");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            btnAdd = GetControl<Button>("btnAdd");
            btnAddLeaf = GetControl<Button>("btnAddLeaf");
            btnAddType = GetControl<Button>("btnAddType");
            Button selectButton = GetControl<Button>("__button3");

            // If Action is not a PtypeSelectorAction, this cast throws and none of the
            // subscriptions below happen.
            PtypeSelectorAction mAction = (PtypeSelectorAction)Action;
            // Loading and Loaded are separate handlers, so any work split between them runs in the
            // order the form raises these two events.
            this.Loading += mAction.DoFormLoading;
            this.Loaded += mAction.DoFormLoaded;
            btnPre.Click += mAction.doClickPre;
            btnNext.Click += mAction.doClickNext;
            btnAdd.Click += mAction.doAddPtype;
            btnAddLeaf.Click += mAction.doAddLeaf;
            btnAddType.Click += mAction.doAddType;
            queryButton.Click += mAction.doQuery;
            // Pressing Enter on a row and double-clicking a row go to two different handlers,
            // doRowDbClick and doRowDbl_Click.
            grid.RowEnterPress += mAction.doRowDbClick;
            grid.RowMouseEnter += mAction.doRowMouseEnter;
            grid.CellRendering += mAction.doCellRendering;
            grid.RowDoubleClick += mAction.doRowDbl_Click;
            selectButton.Click += mAction.doBtnSelectClick;
            // doBindHistoryData runs on the grid's BeforeDataBind event. DoGridAfterBind, attached
            // to AfterDataBind below, forms the other half of the bind.
            grid.BeforeDataBind += mAction.doBindHistoryData;
            // The checkbox shares doQuery with the query button, so toggling it reruns the same
            // query.
            isshowzero.Click += mAction.doQuery;
            // A change of tree selection reloads the grid through doRefreshGrid rather than
            // through doQuery.
            tree1.SelectionChanged += mAction.doRefreshGrid;
            ShowType.Change += mAction.doShowTypeChange;
            treePathButton.Click += mAction.doQueryTreePath;
            showTree.Click += mAction.showTree;
            grid.AfterDataBind += mAction.DoGridAfterBind;
            selectColumn.Change += mAction.doCheckSelect;
        }

    }
}
