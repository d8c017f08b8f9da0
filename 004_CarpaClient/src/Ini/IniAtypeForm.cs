/*
 * Fetches a panel, a grid and an edit button into fields and connects them to IniAtypeAction.
 * __button1 confirms, while double-clicking a row and pressing btnEdit both go to the same doEdit
 * handler.
 */
namespace CarpaClient.Ini {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class IniAtypeForm : Form {
        internal HPanel BranchGroup;
        internal XWGrid grid;
        internal Button btnEdit;

        protected override void InitializeAction() {
            this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            IniAtypeAction action = (IniAtypeAction) base.Action;
            button.Click += new EventHandler(action.doConfirm);
            this.grid.RowDoubleClick += new EventHandler(action.doEdit);
            // RowMouseEnter uses the generic EventHandler with DataGridRowMouseEnterEventArgs, so
            // doRowMouseEnter receives the row-specific arguments.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnEdit.Click += new EventHandler(action.doEdit);
        }
    }
}
