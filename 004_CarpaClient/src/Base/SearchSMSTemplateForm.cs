/*
 * Looks up a search form's three text edits and two check boxes from its XML layout and wires its
 * single button to SearchSMSTemplateAction.doConfirm. The button click is the only event this
 * method subscribes.
 */
namespace CarpaClient.Base {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// SearchSMSTemplate
    /// </summary>
    public class SearchSMSTemplateForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit txtCode;
        
        internal Galbenia.Windows.Controls.TextEdit txtName;

        internal Galbenia.Windows.Controls.TextEdit txtContent;

        /// <summary>
        /// user1 and user2 are CheckBox controls with no handler here, so their state changes raise
        /// nothing on the action.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox user1;

        internal Galbenia.Windows.Controls.CheckBox user2;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        // 从 XML 中初始化布局。
        protected override void InitializeAction() {
            this.txtCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtCode");
            this.txtName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtName");
            this.txtContent = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtContent");
            this.user1 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("user1");
            this.user2 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("user2");
            // The button is not kept as a field, so other code cannot reach it through the form's
            // fields.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SearchSMSTemplateAction action = ((SearchSMSTemplateAction)(this.Action));
            button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
