/*
 * Binds a configuration form holding four check-box lists and an OK button to
 * InvoiceBillConfigAction, where only the OK click reaches the action.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Invoice
{
    public class InvoiceBillConfigForm : Form
    {
        /// <summary>
        /// The four lists get no handlers here; their checked state stays on the controls until
        /// something reads it through these internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBoxList billType1;
        internal Galbenia.Windows.Controls.CheckBoxList billType2;
        internal Galbenia.Windows.Controls.CheckBoxList billType3;
        internal Galbenia.Windows.Controls.CheckBoxList billType4;
        internal Galbenia.Windows.Controls.Button btnOK;
        protected override void InitializeAction()
        {
            this.billType1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType1");
            this.billType2 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType2");
            this.billType3 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType3");
            this.billType4 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType4");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");            
            InvoiceBillConfigAction action=(InvoiceBillConfigAction) this.Action;
			// doConfirm is the single subscription, and the cast above it throws
			// InvalidCastException if Action is another type.
			this.btnOK.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
