/*
 * Looks up one button, __button1, and routes its Click to doConfirm on a VipDisappearInputAction;
 * the form declares no fields, so no control is kept for later use.
 */
namespace CarpaClient.QP.Nvip
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.QP.Nvip;
    using CarpaClient.Utils;

    public class VipDisappearInputForm : Form
    {

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            Button __button1 = base.GetControl<Button>("__button1");
            VipDisappearInputAction action = (VipDisappearInputAction)this.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
