/*
 * Fetches the grid, three hidden fields, twelve buttons and a Run control by string key, then
 * connects them to a PosAllotApplyBillListAction taken from this.Action. The grid passes
 * double-clicks and row and cell rendering to the action. Each of the twelve buttons sends its
 * Click to a distinct action method. The Run control bill is fetched but gets no handler here.
 */
#pragma warning disable 1591

namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// PosAllotApplyBillListForm
    /// </summary>
    public partial class PosAllotApplyBillListForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// checkValue, vouchertype and BillType are hidden fields with no events wired; they are
        /// internal so other types in the assembly can use them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField checkValue;
        
        internal Galbenia.Windows.Controls.HiddenField vouchertype;
        
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button BillState;
        
        internal Galbenia.Windows.Controls.Button OldBill;
        
        internal Galbenia.Windows.Controls.Button btnRedWord;
        
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        
        internal Galbenia.Windows.Controls.Button btnShowRedWord;
        
        internal Galbenia.Windows.Controls.Button btnCreateVoucher;
        
        internal Galbenia.Windows.Controls.Button btnCreateVoucherOneByOne;
        
        internal Galbenia.Windows.Controls.Button btnpsys;
        
        internal Galbenia.Windows.Controls.Button btnpsth;
        
        internal Galbenia.Windows.Controls.Button btnAllDel;
        
        internal Galbenia.Windows.Controls.Button btnAuditing;
        
        /// <summary>
        /// bill is a Run control kept as a field with no subscription in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.Run bill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Carpa", "0.1.0.0")]
        protected override void InitializeAction() {
            this.checkValue = this.GetControl<Galbenia.Windows.Controls.HiddenField>("checkValue");
            this.vouchertype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("vouchertype");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The button under key __button1 is held only in this local, so its Click to doInput
            // is the only reference to it after this method returns.
            Galbenia.Windows.Controls.Button __button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.BillState = this.GetControl<Galbenia.Windows.Controls.Button>("BillState");
            this.OldBill = this.GetControl<Galbenia.Windows.Controls.Button>("OldBill");
            this.btnRedWord = this.GetControl<Galbenia.Windows.Controls.Button>("btnRedWord");
            this.btnHiddenZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowRedWord = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowRedWord");
            this.btnCreateVoucher = this.GetControl<Galbenia.Windows.Controls.Button>("btnCreateVoucher");
            this.btnCreateVoucherOneByOne = this.GetControl<Galbenia.Windows.Controls.Button>("btnCreateVoucherOneByOne");
            this.btnpsys = this.GetControl<Galbenia.Windows.Controls.Button>("btnpsys");
            this.btnpsth = this.GetControl<Galbenia.Windows.Controls.Button>("btnpsth");
            this.btnAllDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnAllDel");
            this.btnAuditing = this.GetControl<Galbenia.Windows.Controls.Button>("btnAuditing");
            this.bill = this.GetControl<Galbenia.Windows.Controls.Run>("bill");
            // The cast requires this.Action to be a PosAllotApplyBillListAction; another type
            // throws InvalidCastException before any grid or button handler is attached.
            PosAllotApplyBillListAction __action = ((PosAllotApplyBillListAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(__action.doRowDoubleClick);
            // Cell and row rendering are two separate subscriptions with different event-args
            // types, so the action is called both at row level and at cell level.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__action.doCellRendering);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRowRendering);
            __button.Click += new System.EventHandler(__action.doInput);
            this.BillState.Click += new System.EventHandler(__action.doBillState);
            this.OldBill.Click += new System.EventHandler(__action.doShowBill);
            this.btnRedWord.Click += new System.EventHandler(__action.doRedWord);
            this.btnHiddenZero.Click += new System.EventHandler(__action.doHiddenZeroQty);
            this.btnShowRedWord.Click += new System.EventHandler(__action.doShowRedWord);
            // btnCreateVoucher and btnCreateVoucherOneByOne go to different methods, so the two
            // buttons never share a code path through this wiring.
            this.btnCreateVoucher.Click += new System.EventHandler(__action.doCreateVoucher);
            this.btnCreateVoucherOneByOne.Click += new System.EventHandler(__action.doCreateVoucherOneByOne);
            this.btnpsys.Click += new System.EventHandler(__action.doPsCheck);
            this.btnpsth.Click += new System.EventHandler(__action.doPsBack);
            // The handlers btnAllDel and btnAuditing share their names with the button fields but
            // are members of the action. Renaming a field here leaves the subscribed method
            // unchanged.
            this.btnAllDel.Click += new System.EventHandler(__action.btnAllDel);
            this.btnAuditing.Click += new System.EventHandler(__action.btnAuditing);
        }
    }
}

#pragma warning restore 1591
