namespace CarpaClient.Base {
    public class BranchEditForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// branchPage 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl branchPage;
        
        /// <summary>
        /// checkandaccept 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox checkandaccept;
        
        /// <summary>
        /// branchtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit branchtype;
        
        /// <summary>
        /// sBtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        /// <summary>
        /// arwarnup 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit arwarnup;
        
        /// <summary>
        /// fullname 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        /// <summary>
        /// usercode 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        /// <summary>
        /// typeid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit typeid;
        
        /// <summary>
        /// namepy 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit namepy;
        
        /// <summary>
        /// payatypeid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit payatypeid;
        
        /// <summary>
        /// priceType 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit priceType;
        
        /// <summary>
        /// discountType 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit discountType;
        
        /// <summary>
        /// priceType1 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit priceType1;
        
        /// <summary>
        /// discountType1 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit discountType1;
        
        /// <summary>
        /// vpBackSet 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel vpBackSet;
        
        /// <summary>
        /// grid4 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid4;
        
        /// <summary>
        /// btnBackAdd 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnBackAdd;
        
        /// <summary>
        /// btnBackEdit 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnBackEdit;
        
        /// <summary>
        /// btnBackDelete 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnBackDelete;
        
        /// <summary>
        /// hdIsOperater 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdIsOperater;
        
        /// <summary>
        /// btnOk 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// btnCancel 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnCancel;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.branchPage = this.GetControl<Galbenia.Windows.Controls.PageControl>("branchPage");
                this.checkandaccept = this.GetControl<Galbenia.Windows.Controls.CheckBox>("checkandaccept");
                this.branchtype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("branchtype");
                this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
                this.arwarnup = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("arwarnup");
                this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
                this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
                this.typeid = this.GetControl<Galbenia.Windows.Controls.TextEdit>("typeid");
                this.namepy = this.GetControl<Galbenia.Windows.Controls.TextEdit>("namepy");
                this.payatypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("payatypeid");
                this.priceType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType");
                this.discountType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("discountType");
                this.priceType1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType1");
                this.discountType1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("discountType1");
                this.vpBackSet = this.GetControl<Galbenia.Windows.Controls.VPanel>("vpBackSet");
                this.grid4 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid4");
                this.btnBackAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnBackAdd");
                this.btnBackEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnBackEdit");
                this.btnBackDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnBackDelete");
                this.hdIsOperater = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdIsOperater");
                this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
                this.btnCancel = this.GetControl<Galbenia.Windows.Controls.Button>("btnCancel");
            BranchEditAction action = ((BranchEditAction)(this.Action));
            ((Galbenia.Windows.Controls.EditBase)(this.branchtype)).Change += new System.EventHandler(action.doChange);
            ((Galbenia.Windows.Controls.EditBase)(this.fullname)).Change += new System.EventHandler(action._fullNameExit);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid4)).RowDoubleClick += new System.EventHandler(action.doGrid4RowDouble);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBackAdd)).Click += new System.EventHandler(action.doBackAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBackEdit)).Click += new System.EventHandler(action.doBackEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBackDelete)).Click += new System.EventHandler(action.doBackDelete);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(action.doOk);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnCancel)).Click += new System.EventHandler(action.doCancel);
        }
    }
}
