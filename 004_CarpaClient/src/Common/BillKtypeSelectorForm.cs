/*
 * Wires a type selector with a query row, a grid, previous and next layer buttons and add buttons.
 * Lookups run first, including two multi-select grid columns and two buttons kept only as locals,
 * and then the cast action receives handlers for the form's Loading event, the query button, six
 * grid and column events, three add buttons and the select button.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    public class BillKtypeSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField mKty;
        
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.Button btnAddLeaf;
        
        internal Galbenia.Windows.Controls.Button btnAddType;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.mKty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mKty");
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // Both columns are looked up into locals and exist here only to attach their Change
            // handlers below; the strings must match the layout's names character for character.
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn2 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn2");
            // btnPre and btnNext are stored but get no handler here.
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnAddLeaf = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddLeaf");
            this.btnAddType = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddType");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Common.BillKtypeSelectorAction action = ((CarpaClient.Common.BillKtypeSelectorAction)(this.Action));
            // Loading is the only form-level event subscribed in this method; DoFormLoading must
            // fit the plain EventHandler.
            this.Loading += new System.EventHandler(action.DoFormLoading);
            __button1.Click += new System.EventHandler(action.doQuery);
            // Enter on a row goes to doRowDbClick, while a double-click goes to the separate
            // doRowDbl_Click; despite the similar names they are different methods.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
            // BeforeDataBind hands control to doBindHistoryData before the grid binds its data,
            // and AfterReset hands it to doAfterRest after a reset.
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
            this.grid.AfterReset += new System.EventHandler(action.doAfterRest);
            // Both columns share doCheckSelect, so the handler gets ColumnChangeEventArgs from
            // either column and has to tell them apart by sender or args if it needs to.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            __卍grid卍multiSelectColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            this.btnAdd.Click += new System.EventHandler(action.doAddKtype);
            this.btnAddLeaf.Click += new System.EventHandler(action.doAddLeaf);
            this.btnAddType.Click += new System.EventHandler(action.doAddType);
            __button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
    }
}

#pragma warning restore 1591
