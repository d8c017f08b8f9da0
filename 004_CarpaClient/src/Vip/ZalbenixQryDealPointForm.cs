namespace CarpaClient.Vip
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

    public class ZalbenixQryDealPointForm : Form
    {
        internal HiddenField branchid;
        internal XWSelectorEdit vipcardno;
        internal Button btnLoad;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.branchid = base.GetControl<HiddenField>("branchid");
            this.vipcardno = base.GetControl<XWSelectorEdit>("vipcardno");
            // btnLoad is kept in a field under its own name, while __button1 stays local to this
            // method.
            this.btnLoad = base.GetControl<Button>("btnLoad");
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The cast throws InvalidCastException if the form's Action is not a
            // ZalbenixQryDealPointAction.
            ZalbenixQryDealPointAction action = (ZalbenixQryDealPointAction)this.Action;
            this.btnLoad.Click += new EventHandler(action.btnLoadClick);
            button1.Click += new EventHandler(action.doStat);
        }

        public ZalbenixQryDealPointForm()
        {
        }
    }
}
