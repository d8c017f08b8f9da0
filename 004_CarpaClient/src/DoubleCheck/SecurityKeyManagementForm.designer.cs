namespace CarpaClient.DoubleCheck
{
    using Galbenia.Windows.Controls;
    using System;

    public partial class SecurityKeyManagementForm : Form
    {
        internal HiddenField filter;
        internal Label Driver;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = base.GetControl<Galbenia.Windows.Controls.HiddenField>("filter");
            this.Driver = base.GetControl<Galbenia.Windows.Controls.Label>("Driver");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Button __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            SecurityKeyManagementAction action = (SecurityKeyManagementAction) base.Action;
            this.Driver.Click += new EventHandler(action.doDownLoad);
            __button1.Click += new EventHandler(action.doFilter);
            __button2.Click += new EventHandler(action.secBind);
            __button3.Click += new EventHandler(action.clearBind);
            __button4.Click += new EventHandler(action.enableBind);
            __button5.Click += new EventHandler(action.disableBind);
        }
    }
}
