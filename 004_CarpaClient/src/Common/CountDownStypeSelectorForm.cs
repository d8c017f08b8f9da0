/*
 * Chooses a stype from a searchable grid. The search box and a button filter the list, and three
 * separate gestures confirm the choice.
 */
using System;

namespace CarpaClient.Common
{
    public class CountDownStypeSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit search;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.search = this.GetControl<Galbenia.Windows.Controls.TextEdit>("search");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            CountDownStypeSelectorAction act = (CountDownStypeSelectorAction)this.Action;
            this.search.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doFilter);
            button1.Click += new EventHandler(act.doFilter);
            // doConfirm receives a row Enter with CancelEventArgs, a row double-click and the
            // "__button2" click. It must accept all three argument kinds and cannot assume which
            // control raised it.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(act.doConfirm);
            this.grid.RowDoubleClick += new EventHandler(act.doConfirm);
            button2.Click += new EventHandler(act.doConfirm);
        }
    }
}
