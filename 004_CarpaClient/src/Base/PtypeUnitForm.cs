/*
 * Prepares a grid list with add, modify and delete buttons, all handled by PtypeUnitAction. Row
 * mouse-enter and row double-click on the grid, and the clicks of the three buttons, each go to
 * their own action handler. The print button and the printPannel spacer are held in fields only.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class PtypeUnitForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button Add;
        internal Button Mod;
        internal Button Del;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");

            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.Add = this.GetControl<Button>("Add");
            this.Mod = this.GetControl<Button>("Mod");
            this.Del = this.GetControl<Button>("Del");
            PtypeUnitAction formAction = (PtypeUnitAction)this.Action;
            grid.RowMouseEnter += formAction.doRowMouseEnter;
            // Double-clicking a row goes to doRowDoubleClick, not doMod, so the row path and the
            // Mod button reach the action through different handlers.
            grid.RowDoubleClick += formAction.doRowDoubleClick;
            Add.Click += formAction.doAdd;
            Mod.Click += formAction.doMod;
            Del.Click += formAction.doDel;
        }
    }
}
