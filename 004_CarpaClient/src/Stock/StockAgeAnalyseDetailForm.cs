/*
 * Fetches a label, a grid and print controls by name, plus one button into a local. It then routes
 * the grid's row double-click and mouse enter, and the button's click, to
 * StockAgeAnalyseDetailAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class StockAgeAnalyseDetailForm : Form
    {
        internal TextLabel stocklb;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.stocklb = this.GetControl<TextLabel>("stocklb");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
            StockAgeAnalyseDetailAction act = (StockAgeAnalyseDetailAction)this.Action;
            // doShowBill is attached both here and to __button1's click, so both paths run one
            // method, with the grid or the button as sender.
            this.grid.RowDoubleClick += new EventHandler(act.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            __button1.Click += new EventHandler(act.doShowBill);
        }
        #endregion

    }
}
