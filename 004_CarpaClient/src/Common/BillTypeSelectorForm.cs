/*
 * Selects a bill type from a filtered grid. A filter box, a search button, the grid and a select
 * button are wired to BillTypeSelectorAction.
 */
using System;

namespace CarpaClient.Common
{
    public class BillTypeSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            BillTypeSelectorAction act = (BillTypeSelectorAction)this.Action;
            // Enter in the filter box and the "__button1" click share doFilter, so its signature
            // must fit both EventHandler<EnterPressEventArgs> and EventHandler.
            this.filter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doFilter);
            button1.Click += new EventHandler(act.doFilter);
            // Double-clicking a row and clicking "__button2" go to different handlers,
            // doRowDblClick and doBtnSelectClick.
            this.grid.RowDoubleClick += new EventHandler(act.doRowDblClick);
            button2.Click += new EventHandler(act.doBtnSelectClick);
        }
    }
}
