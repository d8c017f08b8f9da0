/*
 * Fetches the controls of a stock alarm form with an auto CaoGao button and routes its events to
 * StockAlermAutoCaoGaoAction. It keeps three HiddenFields, kname, ktypeid and ntype, alongside a
 * grid, print controls and a report action. Form loading goes to DoFormLoading, and three unnamed
 * buttons refresh the grid pager, show stock and filter. showAutoCaoGao is the one button kept as
 * a field, and it calls doAutoCaoGao.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class StockAlermAutoCaoGaoForm : Form
    {
        internal HiddenField kname;
        internal HiddenField ktypeid;
        internal HiddenField ntype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction report;
        internal HSpacer printPannel;
        internal Button showAutoCaoGao;

        protected override void InitializeAction()
        {
            // The three hidden fields have no handlers here; any value they carry is read or set
            // by code outside this method.
            kname = GetControl<HiddenField>("kname");
            ktypeid = GetControl<HiddenField>("ktypeid");
            ntype = GetControl<HiddenField>("ntype");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            report = GetControl<ReportAction>("report");
            printPannel = GetControl<HSpacer>("printPannel");
            Button refreshButton = GetControl<Button>("__button1");
            Button showStockButton = GetControl<Button>("__button2");
            Button filterButton = GetControl<Button>("__button3");
            showAutoCaoGao = GetControl<Button>("showAutoCaoGao");
            StockAlermAutoCaoGaoAction action = (StockAlermAutoCaoGaoAction)Action;
            Loading += action.DoFormLoading;
            refreshButton.Click += action.doGridPagerRefresh;
            showStockButton.Click += action.doShowStock;
            filterButton.Click += action.doFilter;
            showAutoCaoGao.Click += action.doAutoCaoGao;
        }

        public StockAlermAutoCaoGaoForm()
        {
        }
    }
}
