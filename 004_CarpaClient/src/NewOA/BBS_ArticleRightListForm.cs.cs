/*
 * Fetches the grid and three buttons and sends each button's click to its own method on a
 * BBS_ArticleRightListAction: two searches and a select-OK.
 */
namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class BBS_ArticleRightListForm : Form {
        
        /// <summary>
        /// The grid gets no event here; it is an internal field, so other code in the assembly can
        /// use it.
        /// </summary>
        internal XWGrid grid;

        internal Button btnSearchEm;

        internal Button btnSearchDe;

        internal Button btnSelectOK;

        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl < XWGrid > ("grid");
            this.btnSearchEm = this.GetControl < Button > ("btnSearchEm");
            this.btnSearchDe = this.GetControl < Button > ("btnSearchDe");
            this.btnSelectOK = this.GetControl < Button > ("btnSelectOK");
            BBS_ArticleRightListAction action;
            // Throws InvalidCastException if Action has another type.
            action = ((BBS_ArticleRightListAction)(this.Action));
            // doSearchEm and doSearchDe are separate handlers for the two search buttons.
            this.btnSearchEm.Click += new System.EventHandler(action.doSearchEm);
            this.btnSearchDe.Click += new System.EventHandler(action.doSearchDe);
            this.btnSelectOK.Click += new System.EventHandler(action.doSelectOK);
        }
    }
}
