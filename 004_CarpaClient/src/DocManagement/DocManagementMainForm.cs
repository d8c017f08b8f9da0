/*
 * Wires a folder tree, a file grid and ten unnamed buttons to a DocManagementMainAction. Selecting
 * a tree node calls DoTreeNodeClick. The first three buttons call folder handlers (add, rename,
 * delete), and the other seven call file handlers (upload, download, preview, delete, rename,
 * move, share). A grid double-click calls doShowDetail. Because the buttons are only locals, the
 * role of each one is fixed solely by its numbered lookup name and the subscriptions below.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
namespace CarpaClient.DocManagement
{
    /// <summary>
    /// Fields exist only for the tree, the capacity label and the grid, while every button is a
    /// local.
    /// </summary>
    public class DocManagementMainForm : Form
    {
        internal TreeView tree;
        internal Label doccapacity;
        internal XWGrid grid;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.tree = GetControl<TreeView>("tree");
            this.doccapacity = GetControl<Label>("doccapacity");
            // Buttons 1 to 3 act on folders and 4 to 10 on files, so renumbering them in the
            // layout changes which handler each one reaches.
            Button button1 = GetControl<Button>("__button1");
            Button button2 = GetControl<Button>("__button2");
            Button button3 = GetControl<Button>("__button3");
            this.grid = GetControl<XWGrid>("grid");
            Button button4 = GetControl<Button>("__button4");
            Button button5 = GetControl<Button>("__button5");
            Button button6 = GetControl<Button>("__button6");
            Button button7 = GetControl<Button>("__button7");
            Button button8 = GetControl<Button>("__button8");
            Button button9 = GetControl<Button>("__button9");
            Button button10 = GetControl<Button>("__button10");
            DocManagementMainAction action = (DocManagementMainAction)this.Action;

            // The event is SelectionChanged, despite the handler's name.
            this.tree.SelectionChanged += new EventHandler(action.DoTreeNodeClick);
            button1.Click += new EventHandler(action.addFolder);
            button2.Click += new EventHandler(action.renameFolder);
            button3.Click += new EventHandler(action.deletefolder);
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button4.Click += new EventHandler(action.uploadfile);
            button5.Click += new EventHandler(action.downloadfile);
            button6.Click += new EventHandler(action.preview);
            button7.Click += new EventHandler(action.deletefile);
            button8.Click += new EventHandler(action.renamefile);
            button9.Click += new EventHandler(action.movefile);
            button10.Click += new EventHandler(action.sharefile);
        }
        #endregion
    }
}
