/*
 * Stores a title label, a grid and two buttons in fields, then sends btnReset clicks to doReset
 * and btnDelay clicks to doDelay on ArApUnWarnAction. Both subscriptions go through the fields, so
 * the lookups must run first.
 */
namespace CarpaClient.Service {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class ArApUnWarnForm : Form {
        internal Label tableTitle;
        internal XWGrid grid;
        internal Button btnReset;
        internal Button btnDelay;

        protected override void InitializeAction() {
            this.tableTitle = base.GetControl<Label>("tableTitle");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnReset = base.GetControl<Button>("btnReset");
            this.btnDelay = base.GetControl<Button>("btnDelay");
            ArApUnWarnAction action = (ArApUnWarnAction) base.Action;
            this.btnReset.Click += new EventHandler(action.doReset);
            this.btnDelay.Click += new EventHandler(action.doDelay);
        }
    }
}
