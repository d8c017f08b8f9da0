/*
 * Binds the controls of a stock check summary form to StockCheckHzAction. These are the ck and
 * ifwx labels, a grid, print controls and a seltype drop-down.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class StockCheckHzForm : Form
    {
        internal Label ck;
        internal Label ifwx;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal DropDownEdit seltype;

        protected override void InitializeAction()
        {
            ck = GetControl<Label>("ck");
            ifwx = GetControl<Label>("ifwx");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            seltype = GetControl<DropDownEdit>("seltype");
            // __button1 and __button2 are held as locals named for their handlers, doFilter and
            // doPdAll.
            Button filterButton = GetControl<Button>("__button1");
            Button checkAllButton = GetControl<Button>("__button2");
            StockCheckHzAction action = (StockCheckHzAction)Action;
            // Changing seltype runs doChangeShowZeroValue, the only handler here tied to a
            // drop-down.
            seltype.Change += action.doChangeShowZeroValue;
            filterButton.Click += action.doFilter;
            checkAllButton.Click += action.doPdAll;
        }

        public StockCheckHzForm()
        {
        }
    }
}
