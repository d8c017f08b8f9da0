/*
 * Prepares a stock-age condition form. InitializeAction resolves the scheme controls, stypePanel,
 * the stypeFullName, KTypeId and ptypecategory selectors, three radio buttons and defaultScheme,
 * then wires them to StockAgeAnalyseInputAction. All three radio buttons share one handler,
 * doByChange, so the subscription itself gives no hint of which button was clicked. The generated
 * __button1 confirms through doConfirm.
 */
namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// StockAgeAnalyseInputForm
    /// </summary>
    public class StockAgeAnalyseInputForm : global::Galbenia.Windows.Controls.Form {
        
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
        /// Control stypePanel
        /// </summary>
        internal global::Galbenia.Windows.Controls.HPanel stypePanel;
        
        /// <summary>
        /// Control stypeFullName
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        /// <summary>
        /// Control KTypeId
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit KTypeId;
        
        /// <summary>
        /// Control ptypecategory
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        
        /// <summary>
        /// Control rdoByStock
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButton rdoByStock;
        
        /// <summary>
        /// Control rdoByStype
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButton rdoByStype;
        
        /// <summary>
        /// Control rdoByCompany
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButton rdoByCompany;
        
        /// <summary>
        /// Control defaultScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        /// <summary>
        /// Marked as non-user code, so the debugger under Just My Code does not step into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // stypePanel and stypeFullName are separate fields, and this method attaches no
            // handler to either.
            this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.KTypeId = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("KTypeId");
            this.ptypecategory = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            // The three radio buttons are fetched one by one as RadioButtons rather than as a
            // RadioButtonList, which is why each needs its own subscription below.
            this.rdoByStock = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rdoByStock");
            this.rdoByStype = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rdoByStype");
            this.rdoByCompany = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rdoByCompany");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			StockAgeAnalyseInputAction action = (StockAgeAnalyseInputAction) this.Action;
            // doByChange is subscribed to Click on each of the three buttons, so the same method
            // runs whichever one is clicked.
            this.rdoByStock.Click += action.doByChange;
            this.rdoByStype.Click += action.doByChange;
            this.rdoByCompany.Click += action.doByChange;
            // btnOk is a local holding __button1, and doConfirm is its only handler.
            btnOk.Click += action.doConfirm;
        }
    }
}
