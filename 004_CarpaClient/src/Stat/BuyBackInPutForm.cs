/*
 * Builds a query-condition form with saved schemes. InitializeAction resolves the hidden pcid, the
 * report label, the scheme panel, grid and buttons, a date range, eight XWSelectorEdit filters,
 * the sbillType selector and the OK button, storing each in an internal field. Only three events
 * are then routed to BuyBackInPutAction: sbillType's ButtonClick and SelectorSelected, and btnOk's
 * Click. The scheme buttons saveAsScheme, delectScheme, showScheme and defaultScheme are looked up
 * but get no handler from this method.
 */
namespace CarpaClient.Stat {
    
    
    /// <summary>
    /// BuyBackInPutForm
    /// </summary>
    public class BuyBackInPutForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control pcid
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField pcid;
        
        /// <summary>
        /// Control lblReport
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label lblReport;
        
        /// <summary>
        /// Control schemePanel
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        
        /// <summary>
        /// Control SchemeGrid
        /// </summary>
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        /// <summary>
        /// Control saveAsScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        
        /// <summary>
        /// Control delectScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        
        /// <summary>
        /// Control showScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// Control tstartData
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit tstartData;
        
        /// <summary>
        /// Control tendData
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit tendData;
        
        /// <summary>
        /// Control stype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stype;
        
        /// <summary>
        /// Control selectptypecategory
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
        
        /// <summary>
        /// Control ptype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptype;
        
        /// <summary>
        /// Control ctype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ctype;
        
        /// <summary>
        /// Control btype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit btype;
        
        /// <summary>
        /// Control etype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit etype;
        
        /// <summary>
        /// Control ktype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ktype;
        
        /// <summary>
        /// Control dtype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit dtype;
        
        /// <summary>
        /// Control sbillType
        /// </summary>
        internal global::Galbenia.Windows.Controls.SelectorEdit sbillType;
        
        /// <summary>
        /// Control defaultScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        /// <summary>
        /// Control btnOk
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// Marked as non-user code, so Just My Code debugging steps over this long run of lookups
        /// and subscriptions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.pcid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("pcid");
            // The lookups do not depend on each other, so their order among themselves does not
            // matter. What matters is that all of them finish before the wiring below reads the
            // fields.
            this.lblReport = this.GetControl<global::Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // tstartData and tendData are two independent DateEdit controls. Nothing in this
            // method links them, so any ordering check between start and end lies outside it.
            this.tstartData = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("tstartData");
            this.tendData = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("tendData");
            // The eight XWSelectorEdit filters, from stype through dtype, are fetched but not
            // wired here.
            this.stype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.selectptypecategory = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
            this.ptype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.ctype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ctype");
            this.btype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.etype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.ktype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktype");
            this.dtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
            // sbillType is the only plain SelectorEdit on this form, and the only lookup control
            // whose events this method subscribes to.
            this.sbillType = this.GetControl<global::Galbenia.Windows.Controls.SelectorEdit>("sbillType");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
			BuyBackInPutAction action = (BuyBackInPutAction) this.Action;
            // Two events on the same selector go to two different handlers: ButtonClick runs
            // doBillSelect and SelectorSelected runs doBillSelectSelected. Each handler must match
            // its own event's delegate type, and the two types need not be the same.
            this.sbillType.ButtonClick += action.doBillSelect;
            this.sbillType.SelectorSelected += action.doBillSelectSelected;
            // btnOk here is the stored field rather than a local fetched by a generated __button
            // id. Its Click calls doConfirm.
            this.btnOk.Click += action.doConfirm;
        }
    }
}
