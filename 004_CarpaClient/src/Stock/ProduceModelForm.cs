/*
 * Wires a produce model list, a grid with a print button, to ProduceModelAction. Six unnamed
 * buttons run filter, add, copy, modify, delete and draft, and the grid sends row hover to
 * doRowMouseEnter.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class ProduceModelForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            // The local names follow the handler each button is attached to below. These buttons
            // are kept only as locals.
            Button filterButton = GetControl<Button>("__button1");
            Button addButton = GetControl<Button>("__button2");
            Button copyButton = GetControl<Button>("__button3");
            Button modifyButton = GetControl<Button>("__button4");
            Button deleteButton = GetControl<Button>("__button5");
            Button draftButton = GetControl<Button>("__button6");
            ProduceModelAction action = (ProduceModelAction)Action;
            // A grid row double-click and the modify button both call doMod, so a row can be
            // opened for changes from either one.
            grid.RowDoubleClick += action.doMod;
            grid.RowMouseEnter += action.doRowMouseEnter;
            filterButton.Click += action.doFilter;
            addButton.Click += action.doAdd;
            copyButton.Click += action.doCopy;
            modifyButton.Click += action.doMod;
            deleteButton.Click += action.doDel;
            draftButton.Click += action.doDraft;
        }

        public ProduceModelForm()
        {
        }
    }
}
