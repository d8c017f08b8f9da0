/*
 * Binds two input text boxes, a status text box and a button. Any text edit in either input box
 * calls doClearStatus, while the button calls doQuery.
 */
namespace CarpaClient.Tray
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public class RegisterStatusListForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.TextEdit txtDogNo;
        
        internal global::Galbenia.Windows.Controls.TextEdit txtRegisterCode;
        
        /// <summary>
        /// txtDogStatus has no TextChanged handler, so writing to it does not trigger
        /// doClearStatus.
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit txtDogStatus;
        
        #region InitializeComponent
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.txtDogNo = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("txtDogNo");
            this.txtRegisterCode = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("txtRegisterCode");
            this.txtDogStatus = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("txtDogStatus");
            // TextChanged fires on each change of text, so doClearStatus runs on every edit to
            // txtDogNo or txtRegisterCode, independently of any query the button starts.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            RegisterStatusListAction action = ((RegisterStatusListAction)(this.Action));
            ((global::Galbenia.Windows.Controls.TextEditBase)(this.txtDogNo)).TextChanged += new System.EventHandler(action.doClearStatus);
            ((global::Galbenia.Windows.Controls.TextEditBase)(this.txtRegisterCode)).TextChanged += new System.EventHandler(action.doClearStatus);
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doQuery);
        }
        
        #endregion
    }
}
