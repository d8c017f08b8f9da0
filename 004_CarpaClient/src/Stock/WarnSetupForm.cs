/*
 * Connects a small form with a hidden field, two number editors, a check box and one button to its
 * WarnSetupAction. It sends the button's click to DoOk and keeps the other controls in internal
 * properties.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class WarnSetupForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Ptypeid = base.GetControl<HiddenField>("Ptypeid");
            this.NewUpLimite = base.GetControl<NumberEdit>("NewUpLimite");
            this.NewDownLimite = base.GetControl<NumberEdit>("NewDownLimite");
            this.SetAll = base.GetControl<CheckBox>("SetAll");
            Button button = base.GetControl<Button>("__button1");
            WarnSetupAction owner = (WarnSetupAction) base.Action;
            // DoOk is the only handler, and the button itself is not stored.
            button.Click += new EventHandler(owner.DoOk);
        }

        internal HiddenField Ptypeid { get; set; }
        internal NumberEdit NewUpLimite { get; set; }
        internal NumberEdit NewDownLimite { get; set; }
        internal CheckBox SetAll { get; set; }
    }
}
