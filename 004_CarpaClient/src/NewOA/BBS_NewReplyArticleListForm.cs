/*
 * Connects a list form's grid and four buttons to a BBS_NewReplyArticleListAction: a row
 * double-click calls DoShow, and the presonaldesktop, todaynews, yesterdayreply and beforereply
 * buttons each call their own handler. The desktitle label is fetched but not wired, so its field
 * is the only way to reach it.
 */
namespace CarpaClient.NewOA
{
    using System;
    using Galbenia.Windows.Controls;

    #region BBS_NewReplyArticleListForm
    public class BBS_NewReplyArticleListForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label desktitle;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.Button presonaldesktop;

        internal Galbenia.Windows.Controls.Button todaynews;

        internal Galbenia.Windows.Controls.Button yesterdayreply;

        internal Galbenia.Windows.Controls.Button beforereply;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.desktitle = this.GetControl<Galbenia.Windows.Controls.Label>("desktitle");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.presonaldesktop = this.GetControl<Galbenia.Windows.Controls.Button>("presonaldesktop");
            this.todaynews = this.GetControl<Galbenia.Windows.Controls.Button>("todaynews");
            this.yesterdayreply = this.GetControl<Galbenia.Windows.Controls.Button>("yesterdayreply");
            this.beforereply = this.GetControl<Galbenia.Windows.Controls.Button>("beforereply");

            // The explicit cast throws InvalidCastException unless Action is a
            // BBS_NewReplyArticleListAction.
            CarpaClient.NewOA.BBS_NewReplyArticleListAction thisAction = ((CarpaClient.NewOA.BBS_NewReplyArticleListAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(thisAction.DoShow);
            this.presonaldesktop.Click += new System.EventHandler(thisAction.doDeskTop);
            this.todaynews.Click += new System.EventHandler(thisAction.doToday);
            // doYsetorday and doQianRi must match the action's members exactly as spelled, since
            // these subscriptions bind to them by name at compile time.
            this.yesterdayreply.Click += new System.EventHandler(thisAction.doYsetorday);
            this.beforereply.Click += new System.EventHandler(thisAction.doQianRi);
        }

        public BBS_NewReplyArticleListForm()
        {
        }
    }
    #endregion
}
