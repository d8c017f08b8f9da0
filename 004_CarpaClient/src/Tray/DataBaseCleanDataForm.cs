/*
 * Prepares a page-based form holding hour, minute and second spin editors, a text editor, a data
 * grid, a hidden bflag and an OK button. The OK button and a generated cancel button are connected
 * to DataBaseCleanDataAction. DoOK and DoCancel are the only handlers; the page control, spin
 * editors and grid are stored in fields but get no subscriptions.
 */
namespace CarpaClient.Tray {
    
    
    /// <summary>
    /// DataBaseCleanDataForm
    /// </summary>
    public class DataBaseCleanDataForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control pcMain
        /// </summary>
        internal global::Galbenia.Windows.Controls.PageControl pcMain;
        
        /// <summary>
        /// Control bflag
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField bflag;
        
        /// <summary>
        /// Control SpHour
        /// </summary>
        internal global::Galbenia.Windows.Controls.SpinEdit SpHour;
        
        /// <summary>
        /// Control SpMinute
        /// </summary>
        internal global::Galbenia.Windows.Controls.SpinEdit SpMinute;
        
        /// <summary>
        /// Control SpSecond
        /// </summary>
        internal global::Galbenia.Windows.Controls.SpinEdit SpSecond;
        
        /// <summary>
        /// Control txtPain
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit txtPain;
        
        /// <summary>
        /// Control gridata
        /// </summary>
        internal global::Galbenia.Windows.Controls.DataGrid gridata;
        
        /// <summary>
        /// Control btnOk
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// Marked so that a debugger with Just My Code steps over this setup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.pcMain = this.GetControl<global::Galbenia.Windows.Controls.PageControl>("pcMain");
            this.bflag = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("bflag");
            // Hours, minutes and seconds live in three separate SpinEdits. This method sets no
            // range and no handler on any of them.
            this.SpHour = this.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("SpHour");
            this.SpMinute = this.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("SpMinute");
            this.SpSecond = this.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("SpSecond");
            this.txtPain = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("txtPain");
            this.gridata = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("gridata");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.CancelButton btnCancel = this.GetControl<global::Galbenia.Windows.Controls.CancelButton>("__cancelButton1");
			// __cancelButton1 is fetched as a CancelButton, a different type from Button. It goes
			// into a local only so that DoCancel can be subscribed.
			DataBaseCleanDataAction action = (DataBaseCleanDataAction) this.Action;
            // OK and cancel are two subscriptions to two different handlers. Neither is attached
            // if the cast above throws.
            this.btnOk.Click += action.DoOK;
            btnCancel.Click += action.DoCancel;
        }
    }
}
