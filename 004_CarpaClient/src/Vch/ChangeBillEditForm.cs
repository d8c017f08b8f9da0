/*
 * Wires a bill editing form to ChangeBillEditAction. Header editors, total editors, a grid, and
 * the save, audit, message and print controls are looked up by name. The form's own Change and
 * Closing events also go to the action, so it sees each data edit and takes part in closing. Three
 * grid columns are resolved by generated names that include the grid's name, and their Change
 * events feed field and quantity handlers.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.ComponentModel;

namespace CarpaClient.vch
{
    public class ChangeBillEditForm : Form
    {
        internal HPanel hpBillTitle;

        internal Label BillTitle;

        internal VPanel hpMenu1;

        internal DateEdit BillDate;

        internal ButtonEdit Number;

        internal XWSelectorEdit Etype;

        internal XWSelectorEdit Btype;

        internal TextEdit Comment;

        internal HPanel hpMenu2;

        internal NumberEdit CanBackTotal;

        internal NumberEdit ChangeTotal;

        internal NumberEdit TotalafterChange;

        internal NumberEdit EffectiveDays;

        internal XWGrid Grid;

        internal Button btnSave;

        internal Button btnSaveAndAudit;

        internal Button btnSendMessage;

        internal XWPrintButton btnPrint;

        internal ReportAction PrintObject;

        internal CloseButton btnClose;

        /// <summary>
        /// Panels, btnPrint, PrintObject and btnClose get fields but no handlers in this method.
        /// The save, save-and-audit and message buttons, by contrast, are wired.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.hpBillTitle = base.GetControl<HPanel>("hpBillTitle");
            this.BillTitle = base.GetControl<Label>("BillTitle");
            this.hpMenu1 = base.GetControl<VPanel>("hpMenu1");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.Number = base.GetControl<ButtonEdit>("Number");
            this.Etype = base.GetControl<XWSelectorEdit>("Etype");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.Comment = base.GetControl<TextEdit>("Comment");
            this.hpMenu2 = base.GetControl<HPanel>("hpMenu2");
            this.CanBackTotal = base.GetControl<NumberEdit>("CanBackTotal");
            this.ChangeTotal = base.GetControl<NumberEdit>("ChangeTotal");
            this.TotalafterChange = base.GetControl<NumberEdit>("TotalafterChange");
            this.EffectiveDays = base.GetControl<NumberEdit>("EffectiveDays");
            this.Grid = base.GetControl<XWGrid>("Grid");
            XWSelectorColumn selectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn selectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWNumberColumn numberColumn1 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            this.btnSave = base.GetControl<Button>("btnSave");
            this.btnSaveAndAudit = base.GetControl<Button>("btnSaveAndAudit");
            this.btnSendMessage = base.GetControl<Button>("btnSendMessage");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.PrintObject = base.GetControl<ReportAction>("PrintObject");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            ChangeBillEditAction action = (ChangeBillEditAction)base.Action;
            // base.Change and base.Closing belong to the form itself. OnBillFormClosing receives
            // CancelEventArgs, so setting Cancel there keeps the form open.
            base.Change += new EventHandler(action.OnBillFormDataChange);
            base.Closing += new EventHandler<CancelEventArgs>(action.OnBillFormClosing);
            this.Btype.Change += new EventHandler(action.OnBtypeChange);
            this.ChangeTotal.Change += new EventHandler(action.OnChangeTotal);
            // CellBeginEdit is raised as a grid cell starts editing, so OnGridCellBeginEdit runs
            // before the user's input is entered.
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.OnGridCellBeginEdit);
            // Both selector columns share OnDataFiledChange, so one handler serves edits in either
            // column.
            selectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            selectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.OnDataFiledChange);
            // The number column gets its own handler, OnChangeQty, separate from the one shared by
            // the selector columns.
            numberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnChangeQty);
            // Saving and saving-with-audit go to separate handlers, doSave and doSaveAndAudit.
            this.btnSave.Click += new EventHandler(action.doSave);
            this.btnSaveAndAudit.Click += new EventHandler(action.doSaveAndAudit);
            this.btnSendMessage.Click += new EventHandler(action.OnSendMessage);
        }
    }
}
