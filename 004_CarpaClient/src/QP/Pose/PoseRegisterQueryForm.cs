/*
 * Stores a query form's stype panel and selector in fields and routes an unnamed button's Click to
 * PoseRegisterQueryAction.doConfirm, which is the form's only handler.
 */
namespace CarpaClient.QP.Pose
{
    using System;
    using Galbenia.Windows.Controls;

    public class PoseRegisterQueryForm : Form
    {
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            Button button_button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action is any other type.
            PoseRegisterQueryAction action = (PoseRegisterQueryAction) this.Action;
            button_button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
