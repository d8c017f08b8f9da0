/*
 * Binds a number field and a confirm button, sending the button's click to
 * FrmDlgPageNumAction.DoConfirmClick, while qty is only looked up and gets no handler.
 */
namespace CarpaClient.Other
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class FrmDlgPageNumForm : Form
    {
        #pragma warning disable 169
		internal NumberEdit qty;
		internal GraspButton Confirm;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.qty = this.GetControl<NumberEdit>("qty");
			this.Confirm = this.GetControl<GraspButton>("Confirm");

            // The cast throws if Action is not a FrmDlgPageNumAction.
            FrmDlgPageNumAction action = ((FrmDlgPageNumAction)this.Action);
            this.Confirm.Click += action.DoConfirmClick;
        }
    }
}
