/*
 * Lets the item type selector confirm a choice in three ways, all routed to
 * ItemTypeSelectorAction.doOk: double-clicking a grid row, pressing Enter on a row, or clicking
 * btnOk. The close button and the title label are only stored.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
    public class ItemTypeSelectorForm : Form {
        internal Label lblTitle;
        internal XWGrid grid;
        internal Button btnOk;
        internal CloseButton closebtn;

        protected override void InitializeAction() {
            lblTitle = GetControl<Label>("lblTitle");
            grid = GetControl<XWGrid>("grid");
            btnOk = GetControl<Button>("btnOk");
            closebtn = GetControl<CloseButton>("closebtn");
            ItemTypeSelectorAction action = (ItemTypeSelectorAction)Action;
            grid.RowDoubleClick += action.doOk;
            grid.RowEnterPress += action.doOk;
            btnOk.Click += action.doOk;
        }
    }
}
