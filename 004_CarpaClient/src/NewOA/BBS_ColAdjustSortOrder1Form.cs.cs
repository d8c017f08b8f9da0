/*
 * Fetches a catalog dropdown, a child list box and four buttons, and sends the up, down and OK
 * clicks to a BBS_ColAdjustSortOrder1Action. The dropdown and the list box get no events here; the
 * action can reach them through these internal fields.
 */
namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class BBS_ColAdjustSortOrder1Form : Form {
        
        internal DropDownEdit catalogTypeId;

        internal ListBox catalogChildList;

        internal Button btnUp;

        internal Button btnDown;

        internal Button btnOk;

        /// <summary>
        /// CloseButton is fetched into a field but gets no Click handler in this method.
        /// </summary>
        internal CloseButton btnClose;

        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.catalogTypeId = this.GetControl < DropDownEdit > ("catalogTypeId");
            this.catalogChildList = this.GetControl < ListBox > ("catalogChildList");
            this.btnUp = this.GetControl < Button > ("btnUp");
            this.btnDown = this.GetControl < Button > ("btnDown");
            this.btnOk = this.GetControl < Button > ("btnOk");
            this.btnClose = this.GetControl < CloseButton > ("btnClose");
            BBS_ColAdjustSortOrder1Action action;
            // The cast throws InvalidCastException if Action is not a
            // BBS_ColAdjustSortOrder1Action.
            action = ((BBS_ColAdjustSortOrder1Action)(this.Action));
            // Up, down and OK each call a separate action method.
            this.btnUp.Click += new System.EventHandler(action.DoBtnUpClick);
            this.btnDown.Click += new System.EventHandler(action.DoBtnDownClick);
            this.btnOk.Click += new System.EventHandler(action.DoBtnOkClick);
        }
    }
}
