namespace CarpaClient.SaleSystem
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Resources;

    public class UQrySaleListPDetailForm : Form
    {
        internal Label txtShowDate;
        internal RadioButtonList rblDisplayMode;
        internal DressGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.txtShowDate = base.GetControl<Label>("txtShowDate");
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            this.grid = base.GetControl<DressGrid>("grid");
            // The cast throws InvalidCastException if Action is not a UQrySaleListPDetailAction.
            // The radio list must already be assigned for the next line.
            UQrySaleListPDetailAction action = (UQrySaleListPDetailAction)this.Action;
            this.rblDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
        }

        public UQrySaleListPDetailForm()
        {
        }
    }
}
