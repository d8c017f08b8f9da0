/*
 * Binds an HPanel, a grid, the print controls and three locally held buttons by name. It then
 * routes the buttons' Click events to doInput, doShowPc and doSort on the form's PTypeBzqCxAction.
 * No grid events are subscribed in this method.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class PTypeBzqCxForm : Form
    {
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.HPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast requires Action to be a PTypeBzqCxAction, otherwise it throws
            // InvalidCastException before any handler is attached.
            PTypeBzqCxAction action = ((PTypeBzqCxAction)(this.Action));
            __button1.Click += new EventHandler(action.doInput);
            __button2.Click += new EventHandler(action.doShowPc);
            __button3.Click += new EventHandler(action.doSort);
        }
    }
}
