/*
 * Wires a selector form for asset cards. The usercode and pfullname text boxes and two selector
 * edits sit above a query button, _button1, and a layered grid with two check-box columns.
 * InitializeAction fetches every control by name and casts Action to AssetCardSelectorAction. It
 * then routes the Loading event, the query click, the grid's row, rendering and binding events,
 * both columns and three more buttons to that action.
 */
namespace CarpaClient.Common
{
    
    
    public class AssetCardSelectorForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField mPty;
        
        internal Galbenia.Windows.Controls.HiddenField GridRate;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        internal Galbenia.Windows.Controls.TextEdit pfullname;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit depmean;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.Button btnAddLeaf;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // These three hidden fields get no events; other code carries values through them by
            // way of their internal fields.
            this.mPty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mPty");
            this.GridRate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GridRate");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.pfullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("pfullname");
            this.depmean = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("depmean");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn2 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn2");
            // btnPre and btnNext are fetched but get no handlers in this method.
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnAddLeaf = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddLeaf");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            AssetCardSelectorAction imp = ((AssetCardSelectorAction)(this.Action));
            this.Loading += imp.DoFormLoading;
            _button1.Click += imp.doQuery;
            // Enter on a row goes to doRowDbClick, while a mouse double-click goes to
            // doRowDbl_Click. These are separate handlers, so keyboard and mouse selection can
            // follow different paths.
            this.grid.RowEnterPress += imp.doRowDbClick;
            this.grid.RowMouseEnter += imp.doRowMouseEnter;
            this.grid.CellRendering += imp.doCellRendering;
            this.grid.RowDoubleClick += imp.doRowDbl_Click;
            this.grid.BeforeDataBind += imp.doBindHistoryData;
            // Both check-box columns share doCheckSelect, so a change in either column runs the
            // same handler.
            _卍grid卍multiSelectColumn1.Change += imp.doCheckSelect;
            _卍grid卍multiSelectColumn2.Change += imp.doCheckSelect;
            // btnAdd and btnAddLeaf use separate handlers, doAddPtype and doAddLeaf, and _button2
            // calls doBtnSelectClick.
            btnAdd.Click += imp.doAddPtype;
            btnAddLeaf.Click += imp.doAddLeaf;
            _button2.Click += imp.doBtnSelectClick;
        }
    }
}
