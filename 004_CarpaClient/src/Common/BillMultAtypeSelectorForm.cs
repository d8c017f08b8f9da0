/*
 * Binds the controls of a batch attribute-selection form to fields and sends their events to a
 * BillMultAtypeSelectorAction. Two grids are wired. The grid named grid, with a multi-select
 * column and a number column, covers data binding and cell editing. lanvatoGrid has row rendering,
 * three number columns that all feed doCalculateNCustomerTotal, and a row-delete column. The
 * form's Loading and Loaded events, a button with a matching hotkey, and a button held only as a
 * local variable complete the wiring.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    /// <summary>
    /// 批量选择货品属性
    /// </summary>
    public class BillMultAtypeSelectorForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// ArPanel。
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel ArPanel;
        
        /// <summary>
        /// TotalMoney。
        /// </summary>
        internal Galbenia.Windows.Controls.Label TotalMoney;
        
        /// <summary>
        /// btnInputVip。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnInputVip;
        
        /// <summary>
        /// HotInputVip。
        /// </summary>
        internal Galbenia.Windows.Controls.Hotkey HotInputVip;
        
        /// <summary>
        /// grid。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// vpBrand。
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel vpBrand;
        
        /// <summary>
        /// lanvatoGrid。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid lanvatoGrid;
        
        /// <summary>
        /// hpBillType2。
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel hpBillType2;
        
        /// <summary>
        /// hpBillType3。
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel hpBillType3;
        
        /// <summary>
        /// btnClose。
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// Overrides the base hook, and debuggers step over it by default. Fields and column locals
        /// are all fetched before the first +=, because each subscription dereferences them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // ArPanel, TotalMoney, vpBrand and the two hpBillType panels are stored in fields
            // without any handler attached here.
            ArPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("ArPanel");
            TotalMoney = base.GetControl<Galbenia.Windows.Controls.Label>("TotalMoney");
            btnInputVip = base.GetControl<Galbenia.Windows.Controls.Button>("btnInputVip");
            // The hotkey shares doInputVip with btnInputVip, so a keystroke and a click reach the
            // same code. The handler therefore cannot assume its sender is a Button.
            HotInputVip = base.GetControl<Galbenia.Windows.Controls.Hotkey>("HotInputVip");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // Grid columns are looked up by their own name strings and kept as locals, because
            // only their events are needed here.
            Galbenia.Windows.Controls.MultiSelectColumn xWMultiSelectXWColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.XWNumberColumn eFxXWNumberXWColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            vpBrand = base.GetControl<Galbenia.Windows.Controls.VPanel>("vpBrand");
            lanvatoGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("lanvatoGrid");
            // The three lanvatoGrid number columns are fetched one by one but share a single
            // Change handler below.
            Galbenia.Windows.Controls.XWNumberColumn eFxXWNumberXWColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍lanvatoGrid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn eFxXWNumberXWColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍lanvatoGrid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn eFxXWNumberXWColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍lanvatoGrid卍xWNumberColumn3");
            Galbenia.Windows.Controls.RowDeleteColumn eFxRowDeleteFxColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍lanvatoGrid卍rowDeleteColumn1");
            hpBillType2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpBillType2");
            hpBillType3 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpBillType3");
            Galbenia.Windows.Controls.Button ePublicButton1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast requires the form's Action to be a BillMultAtypeSelectorAction. Any other
            // type throws InvalidCastException before any handler is attached.
            CarpaClient.Common.BillMultAtypeSelectorAction eAction = ((CarpaClient.Common.BillMultAtypeSelectorAction)(this.Action));
            // Loaded is subscribed before Loading, but the order of subscription does not decide
            // which event fires first.
            this.Loaded += new System.EventHandler(eAction.doloaded);
            this.Loading += new System.EventHandler(eAction.doLoading);
            this.btnInputVip.Click += new System.EventHandler(eAction.doInputVip);
            this.HotInputVip.Execute += new System.EventHandler(eAction.doInputVip);
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(eAction.doGridCellEdit);
            this.grid.AfterDataBind += new System.EventHandler(eAction.doAfterDataBind);
            // grid gets both BeforeDataBind and AfterDataBind, so the action can run code on each
            // side of a bind.
            this.grid.BeforeDataBind += new System.EventHandler(eAction.doBeforBind);
            xWMultiSelectXWColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doCheckSelect);
            // Changes in the number column of grid go to doTextChanged, which is separate from the
            // total handler used by lanvatoGrid.
            eFxXWNumberXWColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doTextChanged);
            this.lanvatoGrid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(eAction.doLanvatoRending);
            this.lanvatoGrid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(eAction.doLanvatoCellBeginEdit);
            // A change in any of the three number columns triggers the same
            // doCalculateNCustomerTotal, which can tell the columns apart only by its sender or
            // event args.
            eFxXWNumberXWColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doCalculateNCustomerTotal);
            eFxXWNumberXWColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doCalculateNCustomerTotal);
            eFxXWNumberXWColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(eAction.doCalculateNCustomerTotal);
            // Deleting a lanvatoGrid row goes to doLanvatoDel. No delete column is wired for grid.
            eFxRowDeleteFxColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(eAction.doLanvatoDel);
            // The Click of the local button is the last subscription and goes to doBtnOkClick.
            ePublicButton1.Click += new System.EventHandler(eAction.doBtnOkClick);
        }
    }
}
#pragma warning restore 1591
