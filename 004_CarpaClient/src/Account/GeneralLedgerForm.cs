/*
 * Connects the general ledger form's controls to GeneralLedgerAction. The three TextLabel fields
 * and the print button are only stored. A grid row double-click, the query button with layout name
 * __button1, and the subsidiary and compare buttons each forward to their own handler.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.Account {
    public class GeneralLedgerForm : Form {
        internal TextLabel branch;
        internal TextLabel period;
        internal TextLabel currency;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnSubsidiary;
        internal Button btnCompare;

        protected override void InitializeAction() {
            branch = GetControl<TextLabel>("branch");
            period = GetControl<TextLabel>("period");
            currency = GetControl<TextLabel>("currency");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            // Kept as a local, so this button cannot be reached later through a form field.
            Button queryButton = GetControl<Button>("__button1");
            btnSubsidiary = GetControl<Button>("btnSubsidiary");
            btnCompare = GetControl<Button>("btnCompare");
            GeneralLedgerAction action = (GeneralLedgerAction)Action;
            grid.RowDoubleClick += action.doRowClick;
            queryButton.Click += action.DoQuery;
            btnSubsidiary.Click += action.DoSubsidiaryLedger;
            btnCompare.Click += action.DoCompare;
        }
    }
}
