/*
 * Binds a memo box, a label and a button, and sends the button click to the action's doOk.
 */
namespace CarpaClient.WdShop
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public class ImportDataForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.MemoEdit UsercodeText;
        
        internal global::Galbenia.Windows.Controls.Label tips;
        
        internal global::Galbenia.Windows.Controls.Button doOk;
        
        #region InitializeComponent
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.UsercodeText = this.GetControl<global::Galbenia.Windows.Controls.MemoEdit>("UsercodeText");
            this.tips = this.GetControl<global::Galbenia.Windows.Controls.Label>("tips");
            // The button field is named doOk, the same as the action method it triggers. The field
            // belongs to the form and the method to ImportDataAction, so the two names do not
            // clash.
            this.doOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("doOk");
            ImportDataAction action = ((ImportDataAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.doOk)).Click += new System.EventHandler(action.doOk);
        }
        
        #endregion
    }
}
