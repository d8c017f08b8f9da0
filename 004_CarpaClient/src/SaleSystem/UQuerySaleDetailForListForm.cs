/*
 * A list form for sale details with a subset of the detail form's filters: a branch panel, a date
 * range, four type selectors and the OpTypeID/OpID drop-downs. It uses a plain XWGrid and attaches
 * three handlers on UQuerySaleDetailForListAction. The grid has no row double-click handler here,
 * so doShowBill is reached only through btnBill.
 */
#pragma warning disable 1591

namespace CarpaClient.SaleSystem
{
    
    
    /// <summary>
    /// UQuerySaleDetailForListForm
    /// </summary>
    public class UQuerySaleDetailForListForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        /// <summary>
        /// Only OpTypeID has a Change handler, doOpTypeChange; OpID is just stored.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit OpTypeID;

        internal global::Galbenia.Windows.Controls.DropDownEdit OpID;
        
        /// <summary>
        /// A plain XWGrid with no event wired, unlike the DressGrid on the detail form.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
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
            this.OpTypeID = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("OpTypeID");
            this.OpID = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("OpID");
            // The search button stays a local, reachable afterwards only through its Click
            // handler.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnBill = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnBill");
            // A direct cast: an Action of another type throws InvalidCastException here.
            UQuerySaleDetailForListAction __action = ((UQuerySaleDetailForListAction)(this.Action));
            this.OpTypeID.Change += __action.doOpTypeChange;
            __button1.Click += __action.doStat;
            this.btnBill.Click += __action.doShowBill;
        }
    }
}

#pragma warning restore 1591
