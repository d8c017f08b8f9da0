/*
 * Binds the detailed sales analysis form to a USaleAnalyseForDetailAction. Four hidden fields, a
 * branch panel, a date range, a check box, about a dozen selector editors, two drop-downs, a
 * display-mode radio list and a DressGrid are all stored as fields. Only three events are wired:
 * changing OpTypeID, switching the display mode and clicking the stat button. Every other filter
 * is only held in a field for the action to use. Nothing here runs when those filters are edited,
 * and results come from doStat when the button is clicked.
 */
namespace CarpaClient.SaleSystem {
    
    
    /// <summary>
    /// 明细销售统计分析
    /// </summary>
    public class USaleAnalyseForDetailForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// otypeParentId1 to otypeParentId4 are HiddenField controls; they are stored as fields and
        /// have no events attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        /// <summary>
        /// ifstop is a CheckBox placed among the selectors, and it gets no Change handler in this
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ifstop;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        
        /// <summary>
        /// OpTypeID and OpID are a pair of drop-downs, but only OpTypeID has a handler
        /// (doOpTypeChange), so editing OpID alone triggers nothing through this wiring.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit OpTypeID;
        
        internal Galbenia.Windows.Controls.DropDownEdit OpID;
        
        /// <summary>
        /// rblDisplayMode calls DoChangeDisplayMode as soon as it changes, separately from the stat
        /// button.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        
        /// <summary>
        /// grid is a CarpaClient.Controls.DressGrid, so the lookup below must request that type
        /// rather than XWGrid.
        /// </summary>
        internal CarpaClient.Controls.DressGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.otypeParentId1 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.ifstop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifstop");
            this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.sVtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            this.Dtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
            this.sOParenttype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.sCtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sOtype1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sWtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOtype3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.OpTypeID = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpTypeID");
            this.OpID = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpID");
            this.rblDisplayMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            Galbenia.Windows.Controls.Button btnStat = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<CarpaClient.Controls.DressGrid>("grid");
            // The cast requires Action to be a USaleAnalyseForDetailAction; any other type throws
            // InvalidCastException before the three handlers are attached.
            USaleAnalyseForDetailAction action = ((USaleAnalyseForDetailAction)(this.Action));
            this.OpTypeID.Change += new System.EventHandler(action.doOpTypeChange);
            this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
            btnStat.Click += new System.EventHandler(action.doStat);
        }
    }
}
