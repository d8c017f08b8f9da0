/*
 * Wires an editor with two sets of controls, a tree with buttons for items and a grid with buttons
 * for item values, all handled by CustomPlusItemEditAction. The form's Loaded event and tree node
 * clicks also go to the action, which can reach the tree and grid through the internal fields.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class CustomPlusItemEditForm : Form
    {
        internal TreeView tree;
        internal XWGrid grid;
        internal Button AddItem;
        internal Button DeleteItem;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.tree = this.GetControl<TreeView>("tree");

            // The two unnamed buttons stay local and call AddItemClick and DeleteItemClick, which
            // are separate from AddItemValue and DeleteItemValue used by the AddItem and
            // DeleteItem fields.
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            this.grid = this.GetControl<XWGrid>("grid");
            this.AddItem = this.GetControl<Button>("AddItem");
            this.DeleteItem = this.GetControl<Button>("DeleteItem");
            CustomPlusItemEditAction formAction = (CustomPlusItemEditAction)this.Action;
            this.Loaded += formAction.DoFormLoaded;
            this.tree.TreeNodeClick += formAction.DoTreeNodeClick;
            __button1.Click += formAction.AddItemClick;
            __button2.Click += formAction.DeleteItemClick;
            AddItem.Click += formAction.AddItemValue;
            DeleteItem.Click += formAction.DeleteItemValue;
        }
    }
}
