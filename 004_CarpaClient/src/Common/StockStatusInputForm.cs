/*
 * Binds an input form to StockStatusInputAction. The form has a scheme grid with scheme buttons,
 * three check boxes, a date range, four selector editors each in its own panel, and confirm
 * buttons. InitializeAction fetches every control by name, then subscribes four handlers. Form
 * Loading goes to DoFormLoad, checkstock's Change and DataBind go to oncheckstock and
 * ondatachckstock, and btnOk's Click goes to doConfirm. The remaining controls receive no handler
 * here and are exposed only as typed fields.
 */
#pragma warning disable 1591

namespace CarpaClient.Common
{
    
    
    /// <summary>
    /// StockStatusInputForm
    /// </summary>
    public class StockStatusInputForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 5 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// etypeid and sysInputCount are hidden fields with no handlers; they carry values without
        /// displaying them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        #line default
        #line hidden
        
        #line 6 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.HiddenField sysInputCount;
        #line default
        #line hidden
        
        #line 10 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.Label titleLb;
        #line default
        #line hidden
        
        #line 14 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        #line default
        #line hidden
        
        #line 16 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// SchemeGrid is a plain DataGrid, not the XWGrid used in the other forms, and gets no
        /// event handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        #line default
        #line hidden
        
        #line 33 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// saveAsScheme, delectScheme, showScheme and defaultScheme have no Click handler in this
        /// method. Their fields are spelled exactly as their GetControl keys.
        /// </summary>
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        #line default
        #line hidden
        
        #line 35 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.Button delectScheme;
        #line default
        #line hidden
        
        #line 37 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        #line default
        #line hidden
        
        #line 42 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// showkcinfo has no handler bound here.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox showkcinfo;
        #line default
        #line hidden
        
        #line 44 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// checkstock is the only control with two handlers, one on Change and one on DataBind.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox checkstock;
        #line default
        #line hidden
        
        #line 46 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.HPanel timePanel;
        #line default
        #line hidden
        
        #line 51 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// startTime, endTime and their timePanel get no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startTime;
        #line default
        #line hidden
        
        #line 53 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.DateEdit endTime;
        #line default
        #line hidden
        
        #line 55 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        #line default
        #line hidden
        
        #line 57 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// stypeSelecotr keeps its spelling in both the field and the GetControl key; changing one
        /// without the other breaks the lookup.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeSelecotr;
        #line default
        #line hidden
        
        #line 59 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.HPanel ktypePanel;
        #line default
        #line hidden
        
        #line 61 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
        #line default
        #line hidden
        
        #line 63 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.HPanel ptypeCategoryPanel;
        #line default
        #line hidden
        
        #line 65 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        #line default
        #line hidden
        
        #line 67 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.HPanel ptypeNamePanel;
        #line default
        #line hidden
        
        #line 69 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit stockptype;
        #line default
        #line hidden
        
        #line 71 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// isshowstop has no Change handler bound, unlike checkstock.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox isshowstop;
        #line default
        #line hidden
        
        #line 75 "StockStatus/StockStatusInputForm.xwt"
        internal Galbenia.Windows.Controls.Button defaultScheme;
        #line default
        #line hidden
        
        #line 76 "StockStatus/StockStatusInputForm.xwt"
        /// <summary>
        /// btnOk is the only button wired here; its click runs doConfirm.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnOk;
        
        #pragma warning restore 0169, 1591
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, so breakpoints belong in
        /// the action handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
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
            this.ptypeNamePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("ptypeNamePanel");
            this.stockptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stockptype");
            this.isshowstop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isshowstop");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // All controls are assigned before this cast. If Action is not a
            // StockStatusInputAction, the cast throws InvalidCastException and no handler is
            // attached.
            global::CarpaClient.Common.StockStatusInputAction action = ((global::CarpaClient.Common.StockStatusInputAction)(this.Action));
            // The form's Loading event, rather than the Loaded event used by other forms here, is
            // the one bound to DoFormLoad.
            this.Loading += new System.EventHandler(action.DoFormLoad);
            // checkstock is split across two handlers: oncheckstock for Change and ondatachckstock
            // for DataBind.
            this.checkstock.Change += new System.EventHandler(action.oncheckstock);
            this.checkstock.DataBind += new System.EventHandler(action.ondatachckstock);
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
        
        /// <summary>
        /// The constructor does no setup; all lookup and wiring happen in InitializeAction.
        /// </summary>
        public StockStatusInputForm()
        {
        }
    }
}

#pragma warning restore 1591
