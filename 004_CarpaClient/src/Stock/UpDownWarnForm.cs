/*
 * Connects a form with three selectors, a grid and two buttons to its UpDownWarnAction. The click
 * of "__button1" goes to ShowData and the click of "__button2" goes to SaveToOrder, while the
 * selectors and the grid stay in internal properties.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class UpDownWarnForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            // Both buttons are kept only as locals and matter only through their Click handlers.
            Button button = base.GetControl<Button>("__button1");
            this.UpDownWarnGrid = base.GetControl<XWGrid>("UpDownWarnGrid");
            Button button2 = base.GetControl<Button>("__button2");
            UpDownWarnAction owner = (UpDownWarnAction) base.Action;
            button.Click += new EventHandler(owner.ShowData);
            button2.Click += new EventHandler(owner.SaveToOrder);
        }

        internal XWSelectorEdit Branch { get; set; }
        internal XWSelectorEdit sKtype { get; set; }
        internal XWSelectorEdit sPtype { get; set; }
        internal XWGrid UpDownWarnGrid { get; set; }
    }
}
