namespace CarpaClient.QP.Stat {
    using Galbenia.Windows.Controls;
    using System;

    public partial class QP_BInteAnsiForm: Form {
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button shownozero;
        
        internal Galbenia.Windows.Controls.Button showzero;
        
        internal Galbenia.Windows.Controls.Button setCredit;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.shownozero = this.GetControl<Galbenia.Windows.Controls.Button>("shownozero");
            this.showzero = this.GetControl<Galbenia.Windows.Controls.Button>("showzero");
            Galbenia.Windows.Controls.Button query = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.setCredit = this.GetControl<Galbenia.Windows.Controls.Button>("setCredit");
            Galbenia.Windows.Controls.Button showapar = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button showapap = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button showapdetail = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button showTips = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            QP_BInteAnsiAction action = ((QP_BInteAnsiAction)(this.Action));
            this.Loaded += new System.EventHandler(action.OnLoaded);
            this.Loading += new System.EventHandler(action.OnLoading);
            this.grid.SelectionChanged += new System.EventHandler(action.doSelectionChanged);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.shownozero.Click += new System.EventHandler(action.doShowNoZero);
            this.showzero.Click += new System.EventHandler(action.doShowZero);
            query.Click += new System.EventHandler(action.doFilter);
            this.setCredit.Click += new System.EventHandler(action.doCreditSet);
            showapar.Click += new System.EventHandler(action.doShowARDetail);
            showapap.Click += new System.EventHandler(action.doShowAPDetail);
            showapdetail.Click += new System.EventHandler(action.doShowDetail);
            showTips.Click += new System.EventHandler(action.doShowTips);
        }
    }
}
