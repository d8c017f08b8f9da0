/*
 * Connects a grid form to its AccountInfoSyncAction. InitializeAction fetches a label, the grid,
 * the grid's multi-select column and two buttons. It then routes row rendering, selection changes
 * and the two button clicks to the action's methods.
 */
using System;
namespace CarpaClient.WdShop
{
    public class AccountInfoSyncForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.Label typePath;
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        internal global::Galbenia.Windows.Controls.Button btnSync;
        internal global::Galbenia.Windows.Controls.Button btnDelete;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            typePath = base.GetControl<global::Galbenia.Windows.Controls.Label>("typePath");
            grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column stays in a local. After its Change handler is attached,
            // nothing else in the form refers to it.
            global::Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnSync = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnSync");
            btnDelete = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnDelete");
            AccountInfoSyncAction ac = (AccountInfoSyncAction)base.Action;
            // RowRendering uses typed DataGridRowRenderingEventArgs, so showblue receives the
            // arguments for the row being rendered.
            grid.RowRendering += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(ac.showblue);
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(ac.SelectChange);
            btnSync.Click += new System.EventHandler(ac.doSync);
            btnDelete.Click += new System.EventHandler(ac.doDelete);
        }
    }
}
