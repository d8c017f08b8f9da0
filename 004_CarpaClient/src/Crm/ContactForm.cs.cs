/*
 * Fetches the contact form's fields and sends the confirm button's click to doSave and the unnamed
 * button's click to doClose. The print button and the other edits are fetched into fields but get
 * no handler in this method.
 */
namespace CarpaClient.Crm {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class ContactForm : Form {
        
        /// <summary>
        /// type and changed are hidden fields; they are internal, so code elsewhere in the assembly
        /// can read or set them.
        /// </summary>
        internal HiddenField type;

        internal HiddenField changed;

        internal VPanel pContent;

        internal TextEdit name;

        internal DropDownEdit sex;

        internal TextEdit edPostCode;

        internal XWPrintButton btnPrint;

        internal Button btnConfirm;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this setup by default.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.type = this.GetControl < HiddenField > ("type");
            this.changed = this.GetControl < HiddenField > ("changed");
            this.pContent = this.GetControl < VPanel > ("pContent");
            this.name = this.GetControl < TextEdit > ("name");
            this.sex = this.GetControl < DropDownEdit > ("sex");
            this.edPostCode = this.GetControl < TextEdit > ("edPostCode");
            // XWPrintButton is kept as a field; no Click handler is attached to it here.
            this.btnPrint = this.GetControl < XWPrintButton > ("btnPrint");
            this.btnConfirm = this.GetControl < Button > ("btnConfirm");
            Button _button1;
            _button1 = this.GetControl < Button > ("__button1");
            ContactAction action;
            // The cast throws InvalidCastException if Action is not a ContactAction.
            action = ((ContactAction)(this.Action));
            this.btnConfirm.Click += new System.EventHandler(action.doSave);
            // The close action is wired to an unnamed local button, while btnConfirm is also kept
            // as a field.
            _button1.Click += new System.EventHandler(action.doClose);
        }
    }
}
