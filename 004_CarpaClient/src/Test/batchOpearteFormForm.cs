/*
 * Hooks a form's load, close and cancel events to batchOpearteFormAction after fetching two hint
 * labels and the cancel button by name. Loading calls doFormLoaded, and closing calls
 * doCloseTimer, which receives CancelEventArgs and so can keep the form open.
 */
namespace CarpaClient.Test
{
    using Galbenia.Windows.Controls;
    using System;
    using System.ComponentModel;

    public class batchOpearteFormForm : Form
    {
        internal Label sysHint;
        internal Label hourHint;
        internal Button btnCancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.sysHint = base.GetControl<Label>("sysHint");
            this.hourHint = base.GetControl<Label>("hourHint");
            this.btnCancel = base.GetControl<Button>("btnCancel");

            batchOpearteFormAction action = (batchOpearteFormAction) this.Action;
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.Closing += new EventHandler<CancelEventArgs>(action.doCloseTimer);
            this.btnCancel.Click += new EventHandler(action.doCancel);
        }
    }
}
