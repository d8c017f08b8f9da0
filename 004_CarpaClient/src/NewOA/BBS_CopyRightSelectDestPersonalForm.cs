/*
 * Fetches a grid and two buttons and wires btnSearchEm to doSearchEm and btnOk to doOk on a
 * BBS_CopyRightSelectDestPersonalAction; the grid gets no handler here.
 */
namespace CarpaClient.NewOA
{
    using System;
    using Galbenia.Windows.Controls;

    #region BBS_CopyRightSelectDestPersonalForm
    public class BBS_CopyRightSelectDestPersonalForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The grid is kept in an internal field, the only route other code has to it since none of
        /// its events is wired.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.Button btnSearchEm;

        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnSearchEm = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearchEm");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            CarpaClient.NewOA.BBS_CopyRightSelectDestPersonalAction thisAction = ((CarpaClient.NewOA.BBS_CopyRightSelectDestPersonalAction)(this.Action));
            this.btnSearchEm.Click += new System.EventHandler(thisAction.doSearchEm);
            this.btnOk.Click += new System.EventHandler(thisAction.doOk);
        }

        public BBS_CopyRightSelectDestPersonalForm()
        {
        }
    }
    #endregion
}
