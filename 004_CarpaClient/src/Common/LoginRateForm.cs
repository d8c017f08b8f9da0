/*
 * Fetches the grid and one unnamed button, casts the attached action to LoginRateAction and sends
 * the button's click to doSelect. The cast throws if another action type is attached.
 */
namespace CarpaClient.Common
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class LoginRateForm : Form
    {
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            Button button = base.GetControl<Button>("__button1");
            LoginRateAction action = (LoginRateAction) base.Action;
            button.Click += new EventHandler(action.doSelect);
        }
    }
}
