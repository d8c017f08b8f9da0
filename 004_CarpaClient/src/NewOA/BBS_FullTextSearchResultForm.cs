/*
 * Fetches the two condition labels and the grid of the full-text search result form. It then sends
 * the form's Loading, the grid's row double-click and cell rendering, and one button's Click to
 * BBS_FullTextSearchResultAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_FullTextSearchResultForm : Form
    {
        internal Galbenia.Windows.Controls.Label condition;
        internal Galbenia.Windows.Controls.Label condition2;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            condition = GetControl<Galbenia.Windows.Controls.Label>("condition");
            condition2 = GetControl<Galbenia.Windows.Controls.Label>("condition2");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Loading takes its handler from the form's own Action, while the grid and the button
            // take theirs from their own Action; all casts expect BBS_FullTextSearchResultAction.
            Loading += (Action as BBS_FullTextSearchResultAction).FormLoading;
            grid.RowDoubleClick += (grid.Action as BBS_FullTextSearchResultAction).DoShow;
            grid.CellRendering += (grid.Action as BBS_FullTextSearchResultAction).DoOnCellRendering;
            button1.Click += (button1.Action as BBS_FullTextSearchResultAction).doRestore;
        }
    }
}
