/*
 * Looks up two labels and an Ignore button by name into internal fields, and routes the button's
 * clicks to the form action's continueProc handler.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;

    public class FixedAssetsInitVerifyDataForm : Form
    {
        internal Galbenia.Windows.Controls.Label NetValue;
        internal Galbenia.Windows.Controls.Label TotalValue;
        internal Button Ignore;

        protected override void InitializeAction()
        {
            this.NetValue = base.GetControl<Galbenia.Windows.Controls.Label>("NetValue");
            this.TotalValue = base.GetControl<Galbenia.Windows.Controls.Label>("TotalValue");
            this.Ignore = base.GetControl<Button>("Ignore");
            FixedAssetsInitVerifyDataAction action = (FixedAssetsInitVerifyDataAction) base.Action;
            // Ignore is the only control given a handler here; the two labels receive none and are
            // just exposed as fields.
            this.Ignore.Click += new EventHandler(action.continueProc);
        }
    }
}
