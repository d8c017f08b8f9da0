/*
 * Looks up the form's two labels by name, then ties the form's Loaded and Closing events to
 * handlers on its AcVoucherRepairAction.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class AcVoucherRepairForm : Form
    {
        internal Label lblHint;
        internal Label strHint;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lblHint = base.GetControl<Label>("lblHint");
            this.strHint = base.GetControl<Label>("strHint");
            AcVoucherRepairAction action = (AcVoucherRepairAction)base.Action;
            base.Loaded += new System.EventHandler(action.doFormLoaded);
            // The Closing handler receives CancelEventArgs, so the action can stop the form from
            // closing.
            base.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClosing);
        }
    }
}
