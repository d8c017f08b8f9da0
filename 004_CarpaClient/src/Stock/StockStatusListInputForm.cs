/*
 * Fetches this form's title, scheme controls, check boxes, date editors and selectors with their
 * enclosing panels into internal fields, then hooks four events to a StockStatusListInputAction
 * from this.Action. The form's Loading event goes to DoFormLoad. The checkstock check box sends
 * both Change and DataBind, each to its own method, and btnOk's Click goes to doConfirm. No other
 * control gets a handler in this method, so other code reaches those controls only through the
 * internal fields.
 */
#pragma warning disable 1591

namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// StockStatusListInputForm
    /// </summary>
    public partial class StockStatusListInputForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// etypeid and sysInputCount are hidden fields with nothing wired to them here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        
        internal Galbenia.Windows.Controls.HiddenField sysInputCount;
        
        internal Galbenia.Windows.Controls.Label titleLb;
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        /// <summary>
        /// showScheme is a SpeedButton while the other scheme controls are Buttons. None of
        /// saveAsScheme, delectScheme, showScheme or defaultScheme gets a Click handler in this
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// showkcinfo has no subscription, unlike checkstock below it, so toggling it calls no
        /// action method through this wiring.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox showkcinfo;
        
        internal Galbenia.Windows.Controls.CheckBox checkstock;
        
        /// <summary>
        /// timePanel and the other HPanel fields are fetched separately from the editors they hold,
        /// so each panel and its editor are distinct objects with distinct keys.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel timePanel;
        
        internal Galbenia.Windows.Controls.DateEdit startTime;
        
        internal Galbenia.Windows.Controls.DateEdit endTime;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        /// <summary>
        /// The string key passed for stypeSelecotr is spelled exactly like the field. Renaming only
        /// the field leaves the lookup unchanged, because GetControl receives the string.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeSelecotr;
        
        internal Galbenia.Windows.Controls.HPanel ktypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
        
        internal Galbenia.Windows.Controls.HPanel ptypeCategoryPanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        
        internal Galbenia.Windows.Controls.HPanel itypeselectorPanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit itypeselector;
        
        /// <summary>
        /// isstopIn and isshowstop are check boxes with no handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox isstopIn;
        
        internal Galbenia.Windows.Controls.CheckBox isshowstop;
        
        internal Galbenia.Windows.Controls.HPanel ptypeNamePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stockptype;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Carpa", "0.1.0.0")]
        protected override void InitializeAction() {
            this.etypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");
            this.sysInputCount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
            this.titleLb = this.GetControl<Galbenia.Windows.Controls.Label>("titleLb");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.showkcinfo = this.GetControl<Galbenia.Windows.Controls.CheckBox>("showkcinfo");
            this.checkstock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("checkstock");
            this.timePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("timePanel");
            this.startTime = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startTime");
            this.endTime = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endTime");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeSelecotr = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeSelecotr");
            this.ktypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("ktypePanel");
            this.ktypeSelector = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
            this.ptypeCategoryPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("ptypeCategoryPanel");
            this.ptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.itypeselectorPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("itypeselectorPanel");
            this.itypeselector = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("itypeselector");
            this.isstopIn = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isstopIn");
            this.isshowstop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isshowstop");
            this.ptypeNamePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("ptypeNamePanel");
            this.stockptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stockptype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast requires this.Action to be a StockStatusListInputAction; another type
            // throws InvalidCastException before any of the four subscriptions is made.
            StockStatusListInputAction __action = ((StockStatusListInputAction)(this.Action));
            // DoFormLoad is bound to Loading, not to Loaded as in CouponStypeInBillForm, so it
            // runs on whichever event the form raises under that name.
            this.Loading += new System.EventHandler(__action.DoFormLoad);
            // checkstock sends Change to oncheckstock and DataBind to ondatachckstock, so the two
            // events reach separate methods even though they come from one control.
            this.checkstock.Change += new System.EventHandler(__action.oncheckstock);
            this.checkstock.DataBind += new System.EventHandler(__action.ondatachckstock);
            // btnOk is a field here, unlike the confirm buttons held in __button1 locals on the
            // other filter forms, so code outside this method can still reach it.
            this.btnOk.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

#pragma warning restore 1591
