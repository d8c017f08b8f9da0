/*
 * Connects a statistics form to JMPHBtypeOrderAction. InitializeAction stores two date ranges, the
 * selector edits, four drop-downs, the grid and two layer buttons in fields. It then wires
 * __button1 to doStat and the next two generated buttons to ShowList and ShowPtypeOrder, which are
 * the same three method names used by BuyBtypeOrderForm.
 */
namespace CarpaClient.PH {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class JMPHBtypeOrderForm : Form {
        
        /// <summary>
        /// startdate and enddate are one date range, and jhstartdate and jhenddate are a second
        /// one. Both ranges are stored for other code and get no handler here.
        /// </summary>
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DateEdit jhstartdate;
        
        internal DateEdit jhenddate;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        /// <summary>
        /// FilterVCH, Filter, Opid1 and Opid3 are drop-downs stored without handlers.
        /// </summary>
        internal DropDownEdit FilterVCH;
        
        internal DropDownEdit Filter;
        
        internal DropDownEdit Opid1;
        
        internal DropDownEdit Opid3;
        
        internal XWGrid grid;
        
        /// <summary>
        /// btnPre and btnNext are layer buttons kept as fields and are not wired in this method.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        
        internal XWNextLayerButton btnNext;
        
        /// <summary>
        /// Controls are fetched before Action is cast. A mismatched Action type throws
        /// InvalidCastException, and no handler is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.jhstartdate = base.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = base.GetControl<DateEdit>("jhenddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.FilterVCH = base.GetControl<DropDownEdit>("FilterVCH");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.Opid1 = base.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = base.GetControl<DropDownEdit>("Opid3");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            JMPHBtypeOrderAction action = ((JMPHBtypeOrderAction)(this.Action));
            __button1.@Click += new System.EventHandler(action.doStat);
            __button2.@Click += new System.EventHandler(action.ShowList);
            __button3.@Click += new System.EventHandler(action.ShowPtypeOrder);
        }
    }
}
