/*
 * Binds a hidden field, a title label, a panel, a selector edit, a check box, an OK button and a
 * close button by name, then routes only the OK click to doOk on the cast action.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class ImportItemTypeForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.CheckBox item;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// closebtn gets no handler here; it is only stored in a field, as are stypePanel and
        /// stypeFullName.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton closebtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.item = this.GetControl<Galbenia.Windows.Controls.CheckBox>("item");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.closebtn = this.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
            CarpaClient.Base.ImportItemTypeAction action = ((CarpaClient.Base.ImportItemTypeAction)(this.Action));
            // doOk is the only handler attached here; no change event on stypeFullName or item is
            // subscribed.
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}

#pragma warning restore 1591
