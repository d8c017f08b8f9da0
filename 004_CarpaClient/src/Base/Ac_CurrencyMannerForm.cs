/*
 * Sets up a list screen with a grid, print controls and add, replicate, edit and delete buttons,
 * with all behaviour handled by Ac_CurrencyMannerAction. The grid's row double-click, row
 * rendering and row mouse-enter events and each of the four edit buttons go to their own action
 * handler. The print button and the report action are only stored in fields.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Base
{
    public class Ac_CurrencyMannerForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction Ac_CurrencyManner;
        internal Button btnAddNew;
        internal Button btnReplicate;
        internal Button btnEdit;
        internal Button btnDelete;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");

            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.Ac_CurrencyManner = this.GetControl<ReportAction>("Ac_CurrencyManner");
            this.btnAddNew = this.GetControl<Button>("btnAddNew");
            this.btnReplicate = this.GetControl<Button>("btnReplicate");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnDelete = this.GetControl<Button>("btnDelete");
            // An Action of another type makes this cast fail after the fields are assigned but
            // before any event is wired.
            Ac_CurrencyMannerAction formAction = (Ac_CurrencyMannerAction)this.Action;
            grid.RowDoubleClick += formAction.doRowDbClick;
            grid.RowRendering += formAction.doRending;
            // Mouse-enter on a row reaches the action separately from the double-click, so the
            // action is notified on hover before any click.
            grid.RowMouseEnter += formAction.doRowMouseEnter;
            btnAddNew.Click += formAction.doAdd;
            btnReplicate.Click += formAction.doReplicate;
            btnEdit.Click += formAction.doEdit;
            btnDelete.Click += formAction.doDelete;
        }
    }
}
