/*
 * Wires a tree, a grid, a display-mode radio list and five buttons to handlers on a
 * BillConfigAction. Tree selection changes go to doChangeNode and grid row double-clicks go to
 * ModifySelectedStatus. Both the tree and the grid pass their rendering to the action through
 * their own rendering events.
 */
using System;
using System.Net.NetworkInformation;
using Galbenia.Windows.Controls;
namespace CarpaClient.BillCodeSet
{
    public class BillConfigForm : Form
    {
        internal TreeView tree;
        internal XWGrid grid;
        internal RadioButtonList DefDisplayMode;
        internal Button bt_ShowHidden;
        internal Button bt_Remember;
        internal Button bt_ModifyColName;
        internal Button bt_ModifyID;
        internal Button bt_SelectCustField;

        protected override void InitializeAction()
        {
            this.tree = GetControl<TreeView>("tree");
            this.grid = GetControl<XWGrid>("grid");
            this.DefDisplayMode = GetControl<RadioButtonList>("DefDisplayMode");
            this.bt_ShowHidden = GetControl<Button>("bt_ShowHidden");
            this.bt_Remember = GetControl<Button>("bt_Remember");
            this.bt_ModifyColName = GetControl<Button>("bt_ModifyColName");
            this.bt_ModifyID = GetControl<Button>("bt_ModifyID");
            this.bt_SelectCustField = GetControl<Button>("bt_SelectCustField");

            BillConfigAction mAction = (BillConfigAction)Action;
            // The rendering events use the generic EventHandler<T>, so the action methods receive
            // the typed rendering arguments rather than plain EventArgs.
            this.tree.TreeNodeRendering += new EventHandler<TreeNodeRenderingEventArgs>(mAction.DoTreeNodeRendering);
            this.tree.SelectionChanged += new EventHandler(mAction.doChangeNode);
            // Double-clicking a grid row calls ModifySelectedStatus; no button here leads to it.
            this.grid.RowDoubleClick += new EventHandler(mAction.ModifySelectedStatus);
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(mAction.DoCellRendering);
            this.DefDisplayMode.Change += new EventHandler(mAction.doChageMode);
            // Each of the five buttons maps to exactly one action method, and none of them shares
            // a handler with the tree or the grid.
            this.bt_ShowHidden.Click += new EventHandler(mAction.ShowHidden);
            this.bt_Remember.Click += new EventHandler(mAction.RememberColumn);
            this.bt_ModifyColName.Click += new EventHandler(mAction.ModifyColName);
            this.bt_ModifyID.Click += new EventHandler(mAction.ModifyID);
            this.bt_SelectCustField.Click += new EventHandler(mAction.SelectCustField);
        }
    }
}
