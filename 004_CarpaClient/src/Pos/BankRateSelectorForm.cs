/*
 * Wires a rate selector form by looking up its grid and OK button by name. A row double-click and
 * an OK click both go to the same doOk handler on the action, so either one confirms the choice.
 */
namespace CarpaClient.Pos
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;

    public class BankRateSelectorForm : Form
    {
        internal XWGrid grid;

        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnOk = this.GetControl<Button>("btnOk");
            BankRateSelectorAction action = ((BankRateSelectorAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doOk);
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
