/*
 * Connects a buy statistics form to BuyBtypeOrderAction. InitializeAction looks up two date
 * ranges, an operator drop-down, the selector edits, a filter, the grid and two layer buttons, and
 * stores each in a field. Three generated buttons stay in locals. After the cast, __button1 runs
 * doStat, and the other two open ShowList and ShowPtypeOrder.
 */
namespace CarpaClient.Buy {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class BuyBtypeOrderForm : Form {
        
        /// <summary>
        /// startdate and enddate form one date range, and jhstartdate and jhenddate form a second
        /// one. All four are only stored here, so other code can read them.
        /// </summary>
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DateEdit jhstartdate;
        
        internal DateEdit jhenddate;
        
        internal DropDownEdit Opid2;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sBtype;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit Employee;
        
        internal DropDownEdit Filter;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        internal XWGrid grid;
        
        /// <summary>
        /// btnPre and btnNext get no handler in this method; they are only stored in fields.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        
        internal XWNextLayerButton btnNext;
        
        /// <summary>
        /// All controls are fetched before the cast. If Action is not a BuyBtypeOrderAction,
        /// InvalidCastException stops the wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.jhstartdate = base.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = base.GetControl<DateEdit>("jhenddate");
            this.Opid2 = base.GetControl<DropDownEdit>("Opid2");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            BuyBtypeOrderAction action = ((BuyBtypeOrderAction)(this.Action));
            __button1.@Click += new System.EventHandler(action.doStat);
            __button2.@Click += new System.EventHandler(action.ShowList);
            __button3.@Click += new System.EventHandler(action.ShowPtypeOrder);
        }
    }
}
