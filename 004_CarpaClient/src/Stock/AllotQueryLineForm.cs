/*
 * Fetches the controls of an allot query line view and wires them to AllotQueryLineAction. The
 * view has a grid, two date labels and a unit drop-down. Row double-clicks and the unnamed detail
 * button both call doShowDetail; unit changes call doonchange and row hover calls doRowMouseEnter.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;


namespace CarpaClient.Stock
{
    public class AllotQueryLineForm : Form
    {
        internal HPanel HPanel;
        internal TextLabel startTime;
        internal TextLabel endTime;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            HPanel = GetControl<HPanel>("HPanel");
            // startTime and endTime are TextLabel controls, not DateEdit inputs, and they receive
            // no handlers.
            startTime = GetControl<TextLabel>("startTime");
            endTime = GetControl<TextLabel>("endTime");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button detailButton = GetControl<Button>("__button1");
            AllotQueryLineAction action = (AllotQueryLineAction)Action;
            unit.Change += action.doonchange;
            grid.RowDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            detailButton.Click += action.doShowDetail;
        }

        public AllotQueryLineForm()
        {
        }
    }
}
