/*
 * Binds a grid list screen that has add, modify and delete buttons to its ExpAndCommentAction. The
 * controls are fetched by name into internal fields first, and then the grid and button events are
 * subscribed to the action's handlers.
 */
namespace CarpaClient.QP.Base
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    public class ExpAndCommentForm : Form
    {
        internal HiddenField isMod;
        internal HiddenField showPrint;
        internal Label repName;
        internal XWGrid grid;
        internal ReportAction printGrid;
        internal HSpacer printPannel;
        internal Button btnAdd;
        internal Button btnModify;
        internal Button btnDel;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.isMod = this.GetControl<HiddenField>("isMod");
            this.showPrint = this.GetControl<HiddenField>("showPrint");
            this.repName = this.GetControl<Label>("repName");
            this.grid = this.GetControl<XWGrid>("grid");
            this.printGrid = this.GetControl<ReportAction>("printGrid");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnAdd = this.GetControl<Button>("btnAdd");
            this.btnModify = this.GetControl<Button>("btnModify");
            this.btnDel = this.GetControl<Button>("btnDel");
            // The cast fixes the pairing, so this form works only with an action that is an
            // ExpAndCommentAction.
            ExpAndCommentAction a = (ExpAndCommentAction)(this.Action);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(a.doRowMouseEnter);
            // Row double-click has its own doRowDoubleClick handler, kept apart from the doMod
            // handler on btnModify.
            this.grid.RowDoubleClick += new System.EventHandler(a.doRowDoubleClick);
            this.btnAdd.Click += new System.EventHandler(a.doAdd);
            this.btnModify.Click += new System.EventHandler(a.doMod);
            this.btnDel.Click += new System.EventHandler(a.doDel);
        }
    }
}
