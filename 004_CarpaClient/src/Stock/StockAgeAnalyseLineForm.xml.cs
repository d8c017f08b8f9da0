/*
 * Fetches a panel, an end-date label, a grid and the print controls, then wires the grid and three
 * buttons to the action. Double-clicks and __button2 open the detail, hover goes to
 * doRowMouseEnter, __button1 runs doInput, and Stockage runs doShowStockage.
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
    public class StockAgeAnalyseLineForm : Form
    {
        internal HPanel HPanel;
        internal Label enddate;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button Stockage;

        protected override void InitializeAction()
        {
            HPanel = GetControl<HPanel>("HPanel");
            enddate = GetControl<Label>("enddate");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button inputButton = GetControl<Button>("__button1");
            Stockage = GetControl<Button>("Stockage");
            Button detailButton = GetControl<Button>("__button2");
            StockAgeAnalyseLineAction action = (StockAgeAnalyseLineAction)Action;
            // doShowDetail is shared with detailButton below, so it runs for both a row
            // double-click and a button click.
            grid.RowDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            inputButton.Click += action.doInput;
            Stockage.Click += action.doShowStockage;
            detailButton.Click += action.doShowDetail;
        }
    }
}
