/*
 * Wires a sale-detail query form to UQuerySaleDetailForDetailAction. Filter controls, a DressGrid
 * and a bill button are looked up by name into fields, then five handlers are attached. doShowBill
 * is reached two ways, by double-clicking a grid row or by clicking btnBill. A change to OpTypeID
 * and a toggle of DressGridShowTotal each call their own handler, and the search button calls
 * doStat.
 */
#pragma warning disable 1591

namespace CarpaClient.SaleSystem
{
    
    
    /// <summary>
    /// UQuerySaleDetailForDetailForm
    /// </summary>
    public class UQuerySaleDetailForDetailForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        /// <summary>
        /// OpTypeID and OpID form a pair of drop-downs. Only OpTypeID gets a Change handler, which
        /// is doOpTypeChange.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit OpTypeID;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit OpID;
        
        /// <summary>
        /// Every toggle of this checkbox calls DoDressGridShowTotal.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
        
        internal global::CarpaClient.Controls.DressGrid grid;
        
        internal global::Galbenia.Windows.Controls.Button btnBill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BranchGroup = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sVtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            this.sKtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sPtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.sCtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.OpTypeID = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("OpTypeID");
            this.OpID = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("OpID");
            this.DressGridShowTotal = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            // This search button stays a local, unlike btnBill, which is kept in a field.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::CarpaClient.Controls.DressGrid>("grid");
            this.btnBill = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnBill");
            // A direct cast: an Action of another type throws InvalidCastException before any
            // handler is attached.
            UQuerySaleDetailForDetailAction __action = ((UQuerySaleDetailForDetailAction)(this.Action));
            this.OpTypeID.Change += __action.doOpTypeChange;
            this.DressGridShowTotal.Change += __action.DoDressGridShowTotal;
            __button1.Click += __action.doStat;
            // doShowBill is attached to two different events, the grid's RowDoubleClick and
            // btnBill's Click. Its parameters must fit both delegate types, so changing them
            // breaks one hookup or the other.
            this.grid.RowDoubleClick += __action.doShowBill;
            this.btnBill.Click += __action.doShowBill;
        }
    }
}

#pragma warning restore 1591
