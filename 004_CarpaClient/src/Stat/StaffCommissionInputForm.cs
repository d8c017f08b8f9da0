/*
 * Prepares a scheme-based condition form with a date range. InitializeAction looks up the scheme
 * panel, grid and buttons, the startdate and enddate editors and the OK button, storing each in an
 * internal field. The only event it subscribes is btnOk's Click, which goes to
 * StaffCommissionInputAction's doConfirm. The scheme controls are fetched but given no handler by
 * this method.
 */
namespace CarpaClient.Stat {
    
    
    /// <summary>
    /// StaffCommissionInputForm
    /// </summary>
    public class StaffCommissionInputForm : global::Galbenia.Windows.Controls.Form {
        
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
        /// Control startdate
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        /// <summary>
        /// Control enddate
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        /// <summary>
        /// Control defaultScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        /// <summary>
        /// Control btnOk
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// Marked so that a debugger with Just My Code steps over this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            // delectScheme is the id exactly as written. The lookup string must match that id,
            // whatever the field is called.
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // Here startdate and enddate are editable DateEdit controls, while
            // StatBtypeSellBackListForm uses Labels under the same ids.
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
			StaffCommissionInputAction action = (StaffCommissionInputAction) this.Action;
            // This is attached after every lookup, so btnOk is already set when the subscription
            // reads it. A cast failure on the line above would leave the button with no handler.
            this.btnOk.Click += action.doConfirm;
        }
    }
}
