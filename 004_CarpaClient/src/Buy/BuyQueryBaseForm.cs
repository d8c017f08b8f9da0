/*
 * Connects a query grid with print, previous-layer and next-layer controls to BuyQueryBaseAction.
 * doShowDetail is reached in two ways: a double-click on a row that has no next layer, and the
 * fourth unnamed button. The other three unnamed buttons go to the pager refresh, ordering and
 * line display handlers.
 */
namespace CarpaClient.Buy
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class BuyQueryBaseForm : Form
    {
        internal TextLabel kfullnametext;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.kfullnametext = base.GetControl<TextLabel>("kfullnametext");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            // btnPre and btnNext are only looked up and get no handler in this method.
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            BuyQueryBaseAction action = (BuyQueryBaseAction) base.Action;
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button.Click += new EventHandler(action.doGridPagerRefresh);
            button2.Click += new EventHandler(action.doOrder);
            button3.Click += new EventHandler(action.doShowLine);
            // This button shares doShowDetail with the grid's NonNextLayerDoubleClick, so that
            // handler can receive either the grid or this button as sender.
            button4.Click += new EventHandler(action.doShowDetail);
        }
    }
}
