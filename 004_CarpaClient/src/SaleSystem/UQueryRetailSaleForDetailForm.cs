/*
 * Wires a retail-sale detail query form. It looks up four numbered hidden fields, three flag
 * checkboxes, a date range, type and numbered selectors, a display-mode radio list and a DressGrid
 * by name. It then attaches three handlers on UQueryRetailSaleForDetailAction. Two of them respond
 * to edits rather than clicks: toggling cbShowTotal calls DoChangeShowTotal, and changing
 * rblDisplayMode calls DoChangeDisplayMode. The search button calls doStat.
 */
#pragma warning disable 1591

namespace CarpaClient.SaleSystem
{
    
    
    /// <summary>
    /// UQueryRetailSaleForDetailForm
    /// </summary>
    public class UQueryRetailSaleForDetailForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// These four hidden fields are numbered 1 to 4, the same numbering as sOtype1 to sOtype4
        /// further down.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId1;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId2;

        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId3;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId4;
        
        internal global::Galbenia.Windows.Controls.HPanel BranchGroup;
        
        /// <summary>
        /// These three checkboxes have no handler here, unlike cbShowTotal, so toggling them
        /// triggers nothing by itself.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox ifstop;
        
        internal global::Galbenia.Windows.Controls.CheckBox ifxiaopiao;
        
        internal global::Galbenia.Windows.Controls.CheckBox ifdraft;
        
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sWtype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        /// <summary>
        /// This checkbox has a Change handler, so DoChangeShowTotal runs on every toggle without
        /// the search button being pressed.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox cbShowTotal;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        
        /// <summary>
        /// Each change of selection in this list calls DoChangeDisplayMode.
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        
        /// <summary>
        /// The grid is typed as the project's own DressGrid rather than the library's XWGrid, so
        /// GetControl is asked for that type.
        /// </summary>
        internal global::CarpaClient.Controls.DressGrid grid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.BranchGroup = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.ifstop = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ifstop");
            this.ifxiaopiao = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ifxiaopiao");
            this.ifdraft = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("ifdraft");
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sPtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.sKtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sCtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOParenttype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.cbShowTotal = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("cbShowTotal");
            this.sOtype1 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.rblDisplayMode = this.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            // The search button stays a local, so after this method it is reachable only through
            // its Click handler.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::CarpaClient.Controls.DressGrid>("grid");
            // A direct cast: an Action of another type throws InvalidCastException here.
            UQueryRetailSaleForDetailAction __action = ((UQueryRetailSaleForDetailAction)(this.Action));
            // The two Change subscriptions read fields assigned above. If they were moved above
            // those lookups, they would dereference null fields and throw NullReferenceException.
            this.cbShowTotal.Change += __action.DoChangeShowTotal;
            this.rblDisplayMode.Change += __action.DoChangeDisplayMode;
            __button1.Click += __action.doStat;
        }
    }
}

#pragma warning restore 1591
