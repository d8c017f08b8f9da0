/*
 * Connects a small form with a hidden field, two radio buttons and an OK button to its
 * SysLogInputAction. It sends the OK click to doConfirm and keeps the controls in internal
 * properties.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class SysLogInputForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ifall = base.GetControl<HiddenField>("ifall");
            this.all = base.GetControl<RadioButton>("all");
            this.one = base.GetControl<RadioButton>("one");
            this.btnOk = base.GetControl<Button>("btnOk");
            SysLogInputAction owner = (SysLogInputAction) base.Action;
            // doConfirm is the only handler; the radio buttons and the hidden field get no events
            // here.
            this.btnOk.Click += new EventHandler(owner.doConfirm);
        }

        internal HiddenField ifall { get; set; }
        internal RadioButton all { get; set; }
        internal RadioButton one { get; set; }
        internal Button btnOk { get; set; }
    }
}
