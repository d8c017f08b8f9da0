/*
 * Gathers a stock status list screen into fields and locals: eleven hidden fields, two hint
 * labels, a layered grid with previous and next layer buttons, print controls, and two popup menus
 * with their items. It then subscribes the form's Loading event and every grid, button and menu
 * event to the action. Twenty-two subscriptions are made, each directly to a method on the action,
 * and the form itself handles nothing.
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
    public class StockStatusListForm : Form
    {
        internal HiddenField strStockList;
        internal HiddenField showPtypeInfo;
        internal HiddenField endpoint;
        internal HiddenField enddate;
        internal HiddenField showKcInfo;
        internal HiddenField ktypename;
        internal HiddenField startdate;
        internal HiddenField serialdate;
        internal HiddenField sCostPrice;
        internal HiddenField pricetypeHd;
        internal HiddenField DisplayZero;
        internal TextLabel strhint;
        internal TextLabel selectstype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button Selbtn;
        internal Button btnZeroToggle;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal PopupMenu DISDropDown;
        internal Button btnShowStopped;
        internal PopupMenu pmDropDown;
        internal MenuItem pcBtn;

        protected override void InitializeAction()
        {
            // None of the eleven hidden fields gets a handler here; they are fetched so their
            // values are reachable through these fields.
            strStockList = GetControl<HiddenField>("strStockList");
            showPtypeInfo = GetControl<HiddenField>("showPtypeInfo");
            endpoint = GetControl<HiddenField>("endpoint");
            enddate = GetControl<HiddenField>("enddate");
            showKcInfo = GetControl<HiddenField>("showKcInfo");
            ktypename = GetControl<HiddenField>("ktypename");
            startdate = GetControl<HiddenField>("startdate");
            serialdate = GetControl<HiddenField>("serialdate");
            sCostPrice = GetControl<HiddenField>("sCostPrice");
            pricetypeHd = GetControl<HiddenField>("pricetypeHd");
            DisplayZero = GetControl<HiddenField>("DisplayZero");
            strhint = GetControl<TextLabel>("strhint");
            selectstype = GetControl<TextLabel>("selectstype");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Selbtn = GetControl<Button>("Selbtn");
            btnZeroToggle = GetControl<Button>("btnZeroToggle");
            // btnPre and btnNext are fetched but get no subscription in this method.
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            Button detailButton = GetControl<Button>("__button1");
            Button lineButton = GetControl<Button>("__button2");
            Button ptypeQueryButton = GetControl<Button>("__button3");
            // DISDropDown is stored as a field while its two items stay locals; both items are
            // wired to doDistribute below.
            DISDropDown = GetControl<PopupMenu>("DISDropDown");
            MenuItem distributeItem1 = GetControl<MenuItem>("__menuItem1");
            MenuItem distributeItem2 = GetControl<MenuItem>("__menuItem2");
            Button historyButton = GetControl<Button>("__button4");
            Button priceTypeButton = GetControl<Button>("__button5");
            Button serialButton = GetControl<Button>("__button6");
            // btnShowStopped is kept in a field, while the three generic buttons fetched just
            // before it stay locals.
            btnShowStopped = GetControl<Button>("btnShowStopped");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            MenuItem hintItem = GetControl<MenuItem>("__menuItem3");
            pcBtn = GetControl<MenuItem>("pcBtn");
            MenuItem stockItem = GetControl<MenuItem>("__menuItem4");
            MenuItem cargoItem = GetControl<MenuItem>("__menuItem5");
            MenuItem freeItem = GetControl<MenuItem>("__menuItem6");
            MenuItem goodsNumberItem = GetControl<MenuItem>("__menuItem7");
            StockStatusListAction action = (StockStatusListAction)Action;
            // Loading is subscribed during InitializeAction, so DoFormLoading runs only if the
            // form raises Loading after this method.
            Loading += action.DoFormLoading;
            // doShowDetail is also detailButton's handler, so it receives both
            // NonNextLayerDoubleClick events from the grid and button clicks.
            grid.NonNextLayerDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.RowRendering += action.doRending;
            grid.AfterReset += action.doAfterRest;
            Selbtn.Click += action.DoSelect;
            // btnZeroToggle is stored next to the DisplayZero hidden field, but this method only
            // wires its click to btnZeroToggleClick and sets no value on either control.
            btnZeroToggle.Click += action.btnZeroToggleClick;
            detailButton.Click += action.doShowDetail;
            lineButton.Click += action.doShowLine;
            ptypeQueryButton.Click += action.doPtypeQuery;
            // Both distribute items share doDistribute, so any difference between them has to come
            // from the sender or from form state.
            distributeItem1.Click += action.doDistribute;
            distributeItem2.Click += action.doDistribute;
            historyButton.Click += action.doShowHistory;
            priceTypeButton.Click += action.doShowPriceType;
            serialButton.Click += action.doQuerySerial;
            btnShowStopped.Click += action.doshowstop;
            hintItem.Click += action.doShowHint;
            // pcBtn is kept as a field, unlike the other items of pmDropDown, so it stays
            // reachable after initialization.
            pcBtn.Click += action.doPcMx;
            stockItem.Click += action.doSelectStock;
            cargoItem.Click += action.doSelectCargo;
            freeItem.Click += action.doSelectFreeItem;
            goodsNumberItem.Click += action.doSelectGoodsNumber;
        }
    }
}
