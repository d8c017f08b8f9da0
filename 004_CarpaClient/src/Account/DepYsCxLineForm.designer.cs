namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    using System;

    public class DepYsCxLineForm : Form
    {
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            DepYsCxLineAction action = (DepYsCxLineAction) base.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowDwDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doConfig);
            __button2.Click += new EventHandler(action.doFilter);
            __button3.Click += new EventHandler(action.doShowDwDetail);
            __button4.Click += new EventHandler(action.doShowZyDetail);
        }
    }
}
