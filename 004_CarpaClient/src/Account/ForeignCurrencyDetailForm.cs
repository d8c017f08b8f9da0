/*
 * Binds a label and a grid by name for ForeignCurrencyDetailAction. This form subscribes to no
 * events.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class ForeignCurrencyDetailForm : Form
    {
        internal TextLabel btype;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.btype = base.GetControl<TextLabel>("btype");
            this.grid = base.GetControl<XWGrid>("grid");
            // The cast still checks that base.Action is a ForeignCurrencyDetailAction and throws
            // InvalidCastException if it is not.
            ForeignCurrencyDetailAction action = (ForeignCurrencyDetailAction)base.Action;
        }
    }
}
