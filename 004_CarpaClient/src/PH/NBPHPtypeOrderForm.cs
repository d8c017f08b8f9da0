/*
 * Binds the order summary form to an NBPHPtypeOrderAction. Two date ranges, selector editors,
 * drop-downs, the grid and the previous/next layer buttons are stored as fields, while four plain
 * buttons stay local. Of all the filters, only phid reacts to edits, through doPHchange. The rest
 * take part only when a button runs its action method, such as doStat for the stat button or
 * ShowList, ShowDetail and ShowBCtypeOrder for the others.
 */
namespace CarpaClient.PH {
    
    
    /// <summary>
    /// 配货铺货成不定单
    /// </summary>
    public class NBPHPtypeOrderForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// startdate/enddate and jhstartdate/jhenddate are two independent date ranges with no
        /// handlers attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.DateEdit jhstartdate;
        
        internal Galbenia.Windows.Controls.DateEdit jhenddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch2;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        /// <summary>
        /// phid is the one filter with a Change handler: changing it calls doPHchange, while the
        /// other filters wait for a button.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit phid;
        
        internal Galbenia.Windows.Controls.DropDownEdit Opid1;
        
        internal Galbenia.Windows.Controls.DropDownEdit Opid3;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnPre and btnNext are kept as fields, but neither gets a handler in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jhstartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("jhenddate");
            this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.Branch2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch2");
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sOParenttype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.phid = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("phid");
            this.Opid1 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            Galbenia.Windows.Controls.Button btnStat = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button btnShowDetail = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnShowDetail2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button btnShowBCOrder = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // The cast requires Action to be an NBPHPtypeOrderAction; any other type throws
            // InvalidCastException before wiring.
            NBPHPtypeOrderAction action = ((NBPHPtypeOrderAction)(this.Action));
            this.phid.Change += new System.EventHandler(action.doPHchange);
            btnStat.Click += new System.EventHandler(action.doStat);
            // btnShowDetail and btnShowDetail2 go to two different methods, ShowList and
            // ShowDetail, despite their similar names.
            btnShowDetail.Click += new System.EventHandler(action.ShowList);
            btnShowDetail2.Click += new System.EventHandler(action.ShowDetail);
            btnShowBCOrder.Click += new System.EventHandler(action.ShowBCtypeOrder);
        }
    }
}
