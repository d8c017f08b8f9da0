/*
 * Fetches three summary labels, a detail grid of the project's own RFGrid type and the print
 * controls, then routes grid and button events to the action. Row double-clicks and __button2 both
 * run doShowBill. Row hover runs doRowMouseEnter, and __button1 runs doSort.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class MultiStockStatusDetailForm : Form
    {
        internal Label startdateLb;
        internal Label enddateLb;
        internal Label curTotalLb;
        internal CarpaClient.Controls.RFGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            startdateLb = GetControl<Label>("startdateLb");
            enddateLb = GetControl<Label>("enddateLb");
            curTotalLb = GetControl<Label>("curTotalLb");
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button sortButton = GetControl<Button>("__button1");
            Button billButton = GetControl<Button>("__button2");
            MultiStockStatusDetailAction action = (MultiStockStatusDetailAction)Action;
            // doShowBill receives both this grid row event and billButton's Click, so its sender
            // and event arguments differ by source.
            grid.RowDoubleClick += action.doShowBill;
            grid.RowMouseEnter += action.doRowMouseEnter;
            sortButton.Click += action.doSort;
            billButton.Click += action.doShowBill;
        }
    }
}
