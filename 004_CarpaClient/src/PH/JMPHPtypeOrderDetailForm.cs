/*
 * Binds the order detail statistics form to a JMPHPtypeOrderDetailAction. Two date ranges, several
 * selector editors and drop-downs, a check box, a display-mode radio list and a DressGrid are kept
 * as fields. Only the check box, the radio list and two local buttons get handlers. The filters
 * therefore do not call the action as they are edited; the stat button runs doStat on demand.
 */
namespace CarpaClient.PH {
    
    
    /// <summary>
    /// 配货铺货成不定单明细
    /// </summary>
    public class JMPHPtypeOrderDetailForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// startdate/enddate and jhstartdate/jhenddate form two separate date ranges, and none of
        /// the four gets a handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.DateEdit jhstartdate;
        
        internal Galbenia.Windows.Controls.DateEdit jhenddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
        
        internal Galbenia.Windows.Controls.DropDownEdit FilterVCH;
        
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        internal Galbenia.Windows.Controls.DropDownEdit Opid1;
        
        internal Galbenia.Windows.Controls.DropDownEdit Opid3;
        
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        
        /// <summary>
        /// grid is a CarpaClient.Controls.DressGrid rather than the XWGrid used by most other
        /// forms, so the GetControl call below must request that type.
        /// </summary>
        internal CarpaClient.Controls.DressGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jhstartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhenddate");
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sOParenttype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.DressGridShowTotal = this.GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            this.FilterVCH = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FilterVCH");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.Opid1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            this.rblDisplayMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            Galbenia.Windows.Controls.Button btnStat = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<CarpaClient.Controls.DressGrid>("grid");
            Galbenia.Windows.Controls.Button btnShowBCOrder = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast requires Action to be a JMPHPtypeOrderDetailAction; any other type throws
            // InvalidCastException before wiring starts.
            JMPHPtypeOrderDetailAction action = ((JMPHPtypeOrderDetailAction)(this.Action));
            // Toggling DressGridShowTotal and switching rblDisplayMode call the action
            // immediately, without waiting for the stat button.
            this.DressGridShowTotal.Change += new System.EventHandler(action.DoDressGridShowTotal);
            this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
            // btnStat and btnShowBCOrder are locals, so they cannot be reached later through this
            // form's fields.
            btnStat.Click += new System.EventHandler(action.doStat);
            btnShowBCOrder.Click += new System.EventHandler(action.ShowBCtypeOrder);
        }
    }
}
