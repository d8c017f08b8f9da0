/*
 * Wires the serial-number panel form. InitializeAction resolves its hidden fields, labels, grid
 * and buttons by name. It then casts Action to SerialPanelAction and attaches a hotkey, the grid's
 * row-deleted, row-hover and cell-rendering events, and the two button clicks.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Vch
{
    public class SerialPanelForm : Form
    {
        internal HiddenField BillNumberId;
        internal HiddenField BillType;
        internal HiddenField IsImportPickBill;
        internal TextLabel SerialPfullname;
        internal Label SerialCount;
        internal XWGrid SerialGrid;
        internal Button MultInputSerial;
        internal Button DeletAllSerial;

        public SerialPanelForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            BillType = GetControl<HiddenField>("BillType");
            IsImportPickBill = GetControl<HiddenField>("IsImportPickBill");
            // The hotkey is kept only in a local, so its Execute subscription below is its only
            // link to the action.
            Hotkey dealHotkey = GetControl<Hotkey>("__hotkey1");
            SerialPfullname = GetControl<TextLabel>("SerialPfullname");
            SerialCount = GetControl<Label>("SerialCount");
            SerialGrid = GetControl<XWGrid>("SerialGrid");
            MultInputSerial = GetControl<Button>("MultInputSerial");
            DeletAllSerial = GetControl<Button>("DeletAllSerial");

            // This is a direct cast, so a mismatched Action throws InvalidCastException before any
            // handler is attached.
            SerialPanelAction action = (SerialPanelAction)Action;
            dealHotkey.Execute += action.doDealSerialPanel;
            SerialGrid.RowDeleted += action.doGridRowDeleted;
            SerialGrid.RowMouseEnter += action.DoRowMouseEnter;
            // CellRendering goes to doRedRow, so the action decides how each cell looks every time
            // a cell renders.
            SerialGrid.CellRendering += action.doRedRow;
            MultInputSerial.Click += action.doMultInputSerial;
            DeletAllSerial.Click += action.doDeletAllSerial;
        }
    }
}
