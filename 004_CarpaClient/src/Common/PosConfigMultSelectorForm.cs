/*
 * Multi-selects POS config entries from a filtered grid. Four hidden fields are looked up first,
 * then a filter box and button narrow the grid. A checkbox column, a row Enter and a confirm
 * button report to PosConfigMultSelectorAction.
 */
using System;

namespace CarpaClient.Common
{
    public class PosConfigMultSelectorForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// stypeid, paytype, id and operatetype are stored as internal fields, and nothing in this
        /// method reads or writes them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.HiddenField paytype;
        internal Galbenia.Windows.Controls.HiddenField id;
        internal Galbenia.Windows.Controls.HiddenField operatetype;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.paytype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("paytype");
            this.id = this.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.operatetype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("operatetype");
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is found by its own name string and held only in a local,
            // which is enough for its Change binding below.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            PosConfigMultSelectorAction act = (PosConfigMultSelectorAction)this.Action;
            // Enter in the filter box and the "__button1" click both run doFilter, whose signature
            // must fit EventHandler<EnterPressEventArgs> as well as EventHandler.
            this.filter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doFilter);
            button1.Click += new EventHandler(act.doFilter);
            // RowEnterPress passes CancelEventArgs, so doEnterPress can set Cancel. Ticking a
            // checkbox raises Change with ColumnChangeEventArgs for doCheckBox.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(act.doEnterPress);
            multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.doCheckBox);
            button2.Click += new EventHandler(act.doConfirm);
        }
    }
}
