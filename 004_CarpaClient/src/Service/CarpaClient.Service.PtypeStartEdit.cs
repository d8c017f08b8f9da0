/*
 * Binds hidden identifiers, a unit drop-down, quantity, price and total editors, and three tabbed
 * grids to fields, then hands every interactive event to one PtypeStartEditAction. Quantity, price
 * and total each raise their own Change handler, while the three grids share a single
 * CellBeginEdit handler. Two buttons are wired: btnOk to doOk and the unnamed "__button1" to
 * doExplain. Every field is assigned before the action is fetched, so handlers that read them
 * after setup find them already assigned.
 */
namespace CarpaClient.Service {
    
    
    public class PtypeStartEditForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// typeid, ktypeid and allowNegativeStock are hidden fields with no handlers here; their
        /// values travel only through these fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField typeid;
        
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        
        internal Galbenia.Windows.Controls.HiddenField allowNegativeStock;
        
        internal Galbenia.Windows.Controls.TextEdit enName;
        
        internal Galbenia.Windows.Controls.DropDownEdit ddlRate;
        
        internal Galbenia.Windows.Controls.TextEdit ptypeunits;
        
        internal Galbenia.Windows.Controls.NumberEdit Ptypqty;
        
        /// <summary>
        /// nqty and LockNumber are number editors without Change handlers, so editing them triggers
        /// nothing through this wiring, unlike Ptypqty, Ptypprice and Ptyptotal.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit nqty;
        
        internal Galbenia.Windows.Controls.NumberEdit LockNumber;
        
        internal Galbenia.Windows.Controls.NumberEdit Ptypprice;
        
        internal Galbenia.Windows.Controls.NumberEdit Ptyptotal;
        
        internal Galbenia.Windows.Controls.PageControl Tab;
        
        internal Galbenia.Windows.Controls.TabPage tbstock;
        
        internal Galbenia.Windows.Controls.XWGrid gridstock;
        
        internal Galbenia.Windows.Controls.TabPage tbstype;
        
        internal Galbenia.Windows.Controls.XWGrid gridstype;
        
        internal Galbenia.Windows.Controls.TabPage tbgroup;
        
        internal Galbenia.Windows.Controls.XWGrid gridgroup;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.typeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.ktypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
            this.allowNegativeStock = base.GetControl<Galbenia.Windows.Controls.HiddenField>("allowNegativeStock");
            this.enName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("enName");
            this.ddlRate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlRate");
            this.ptypeunits = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ptypeunits");
            this.Ptypqty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Ptypqty");
            this.nqty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("nqty");
            this.LockNumber = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("LockNumber");
            this.Ptypprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Ptypprice");
            this.Ptyptotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Ptyptotal");
            this.Tab = base.GetControl<Galbenia.Windows.Controls.PageControl>("Tab");
            this.tbstock = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbstock");
            this.gridstock = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridstock");
            this.tbstype = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbstype");
            this.gridstype = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridstype");
            this.tbgroup = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbgroup");
            this.gridgroup = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridgroup");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            PtypeStartEditAction _action = ((PtypeStartEditAction)(this.Action));
            // The rate drop-down drives doPTypeUnitsChange, while the ptypeunits text editor
            // itself gets no handler.
            this.ddlRate.Change += new System.EventHandler(_action.doPTypeUnitsChange);
            // Quantity, price and total each have a dedicated handler, so a handler knows which of
            // the three values was edited without inspecting the sender.
            this.Ptypqty.Change += new System.EventHandler(_action.doQtyChange);
            this.Ptypprice.Change += new System.EventHandler(_action.doPriceChange);
            this.Ptyptotal.Change += new System.EventHandler(_action.doTotalChange);
            // All three grids share doGridCellBeginEdit_StockAge. Any per-grid behaviour in that
            // handler has to tell the grids apart from the sender or the event data. Adding a
            // fourth grid means one more subscription like these.
            this.gridstock.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(_action.doGridCellBeginEdit_StockAge);
            this.gridstype.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(_action.doGridCellBeginEdit_StockAge);
            this.gridgroup.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(_action.doGridCellBeginEdit_StockAge);
            this.btnOk.Click += new System.EventHandler(_action.doOk);
            // The unnamed "__button1" stays a local, so doExplain is its only link to the form
            // after setup.
            _ButtonButton.Click += new System.EventHandler(_action.doExplain);
        }
    }
}
