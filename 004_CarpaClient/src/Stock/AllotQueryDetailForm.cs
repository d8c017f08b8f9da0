/*
 * Resolves the panel, time labels, an RFGrid, print controls and two buttons, then wires grid
 * events and button clicks to the form's AllotQueryDetailAction. The grid drives three handlers:
 * row double-click runs doShowBill, row mouse-enter runs doRowMouseEnter, and AfterDataBind runs
 * doAfterDataBind.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
namespace CarpaClient.Stock
{
    public class AllotQueryDetailForm : Form
    {
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.Label startTime;
        internal Galbenia.Windows.Controls.Label endTime;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            HPanel = GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            startTime = GetControl<Galbenia.Windows.Controls.Label>("startTime");
            endTime = GetControl<Galbenia.Windows.Controls.Label>("endTime");
            // The type argument here is CarpaClient.Controls.RFGrid, not the XWGrid the other grid
            // forms in this group ask for, so the lookup requests an RFGrid under the name grid.
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Stock.AllotQueryDetailAction __action = (CarpaClient.Stock.AllotQueryDetailAction)Action;
            grid.RowDoubleClick += __action.doShowBill;
            grid.RowMouseEnter += __action.doRowMouseEnter;
            grid.AfterDataBind += __action.doAfterDataBind;
            // __button1 sorts through doSort, while __button2 shares doShowBill with the row
            // double-click.
            __button1.Click += __action.doSort;
            __button2.Click += __action.doShowBill;
        }
    }
}
