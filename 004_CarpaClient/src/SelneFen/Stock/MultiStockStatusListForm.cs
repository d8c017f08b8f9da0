/*
 * Looks up the form's hidden fields, hint label, grid, print and navigation controls, a popup menu
 * and eleven buttons, then routes their events to MultiStockStatusListAction. Of the form's
 * lifecycle events, only Loading is subscribed. Seven buttons and both menu items are found by
 * generated names and kept as locals, so each is reachable only through the handler it is wired
 * to. doShowDetail serves both the grid and a button, and doDistribute serves both menu items.
 */
using CarpaClient.Stock;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;
using SelneFen.Controls;


namespace SelneFen.Stock
{
    /// <summary>
    ///    Class Description: MultiStockStatusListForm视图类
    /// </summary>
    public class MultiStockStatusListForm : Form
    {
        /// <summary>
        /// strStockList, ktypename, startdate and strhint get no handlers here. They are internal
        /// fields that any code in the same assembly can read or set.
        /// </summary>
        internal HiddenField strStockList;
        internal HiddenField ktypename;
        internal HiddenField startdate;
        internal TextLabel strhint;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button Selbtn;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal PopupMenu DISDropDown;
        internal Button pcMxBtn;

        protected override void InitializeAction()
        {
            strStockList = GetControl<HiddenField>("strStockList");
            ktypename = GetControl<HiddenField>("ktypename");
            startdate = GetControl<HiddenField>("startdate");
            strhint = GetControl<TextLabel>("strhint");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Selbtn = GetControl<Button>("Selbtn");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            // The buttons named "__button1" to "__button7" are held only in locals. Their roles
            // follow from the handlers they are wired to below.
            Button detailButton = GetControl<Button>("__button1");
            Button lineButton = GetControl<Button>("__button2");
            DISDropDown = GetControl<PopupMenu>("DISDropDown");
            // Both items of DISDropDown are looked up by name. They are wired to the same
            // doDistribute handler, which must use its sender or data to tell them apart.
            MenuItem distributeItem1 = GetControl<MenuItem>("__menuItem1");
            MenuItem distributeItem2 = GetControl<MenuItem>("__menuItem2");
            pcMxBtn = GetControl<Button>("pcMxBtn");
            Button historyButton = GetControl<Button>("__button3");
            Button selectStockButton = GetControl<Button>("__button4");
            Button queryButton = GetControl<Button>("__button5");
            Button ptypeQueryButton = GetControl<Button>("__button6");
            Button stockNameButton = GetControl<Button>("__button7");
            // The explicit cast throws InvalidCastException unless the form's Action is a
            // MultiStockStatusListAction.
            MultiStockStatusListAction action = (MultiStockStatusListAction)Action;
            Loading += action.DoFormLoading;
            // A double-click on a row without a next layer and the button named "__button1" both
            // call doShowDetail, so its signature must fit both event delegate types.
            grid.NonNextLayerDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            Selbtn.Click += action.DoSelect;
            detailButton.Click += action.doShowDetail;
            lineButton.Click += action.doShowLine;
            distributeItem1.Click += action.doDistribute;
            distributeItem2.Click += action.doDistribute;
            pcMxBtn.Click += action.doPcMx;
            historyButton.Click += action.doShowHistory;
            selectStockButton.Click += action.doSelectStock;
            queryButton.Click += action.doQuery;
            ptypeQueryButton.Click += action.doPtypeQuery;
            stockNameButton.Click += action.doShowStockName;
        }
    }
}
