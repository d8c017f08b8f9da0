/*
 * Binds the bill stype selector's search boxes, grid, layer buttons and add buttons. It routes
 * form loading, querying, grid events, two multi-select column changes and button clicks to
 * BillStypeSelectorAction. Loading is subscribed first, so DoFormLoading runs at load time, before
 * the user can trigger any other handler. The grid raises BeforeDataBind and AfterReset around its
 * data, separate from the row Enter and double-click events.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;
using SelneFen.Common;

namespace CarpaClient.Common
{
    public class BillStypeSelectorForm : Form
    {
        internal HiddenField mSty;
        internal TextEdit usercode;
        internal TextEdit fullname;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;
        internal Button btnAddLeaf;
        internal Button btnAddType;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.mSty = base.GetControl<HiddenField>("mSty");
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.fullname = base.GetControl<TextEdit>("fullname");
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The two multi-select columns are fetched by the full name strings shown and kept as
            // locals. They are needed only so their Change events can be subscribed.
            MultiSelectColumn multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            MultiSelectColumn multiSelectColumn2 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn2");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            this.btnAddLeaf = base.GetControl<Button>("btnAddLeaf");
            this.btnAddType = base.GetControl<Button>("btnAddType");
            Button button2 = base.GetControl<Button>("__button2");
            BillStypeSelectorAction action = (BillStypeSelectorAction)base.Action;
            // The form's Loading event, not Loaded, goes to DoFormLoading.
            base.Loading += new System.EventHandler(action.DoFormLoading);
            button1.Click += new System.EventHandler(action.doQuery);
            // Enter on a row runs doRowDbClick, while a double-click runs a different handler,
            // doRowDbl_Click.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
            // doBindHistoryData runs on each BeforeDataBind. doAfterRest runs after each grid
            // reset.
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
            this.grid.AfterReset += new System.EventHandler(action.doAfterRest);
            // Both multi-select columns share doCheckSelect. The handler can tell them apart
            // through its sender and ColumnChangeEventArgs.
            multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            multiSelectColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            // The three add buttons each have their own handler. btnPre and btnNext are bound but
            // not wired here.
            this.btnAdd.Click += new System.EventHandler(action.doAddStype);
            this.btnAddLeaf.Click += new System.EventHandler(action.doAddLeaf);
            this.btnAddType.Click += new System.EventHandler(action.doAddType);
            // button2 finishes the selection through doBtnSelectClick.
            button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}
