/*
 * Binds a sale listing form's named controls to fields and routes their events to a
 * PosSaleBaseAction. InitializeAction first looks up every control by its key. The grid, labels,
 * print parts and selection menu go into fields, while the selection column and three unnamed
 * buttons stay in locals. It then casts the form's Action and subscribes the handlers: grid data
 * binding, per-row check changes, refresh, the three selection menu commands and two further
 * buttons.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{	
	public class PosSaleBaseForm : Form
	{
        internal Label startdate;
        internal Label enddate;
        internal Label lblStype;
        internal TextLabel StypeName;
        internal TextLabel StockName;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWMenuButton BillSelection;
        internal PopupMenu pmDropDown;
        internal MenuItem CurrentPageSelection;
        internal MenuItem ReverseSelection;
        internal MenuItem AllSelection;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. The controls held only in
        /// locals, such as the selection column and the unnamed buttons, are needed just long
        /// enough to attach their handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            lblStype = GetControl<Label>("lblStype");
            StypeName = GetControl<TextLabel>("StypeName");
            StockName = GetControl<TextLabel>("StockName");
            grid = GetControl<XWGrid>("grid");
            MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button refreshButton = GetControl<Button>("__button1");
            BillSelection = GetControl<XWMenuButton>("BillSelection");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            CurrentPageSelection = GetControl<MenuItem>("CurrentPageSelection");
            ReverseSelection = GetControl<MenuItem>("ReverseSelection");
            AllSelection = GetControl<MenuItem>("AllSelection");
            Button storeSaleDetailsButton = GetControl<Button>("__button2");
            Button salerSaleButton = GetControl<Button>("__button3");

            // The cast throws InvalidCastException if the form's Action is of another type, so
            // this form only works with a PosSaleBaseAction or a subclass of it.
            PosSaleBaseAction action = (PosSaleBaseAction)this.Action;
            grid.AfterDataBind += action.doBindHistoryData;
            // selectColumn is a local, so this subscription is the only link the form keeps to
            // that column.
            selectColumn.Change += action.doCheckChange;
            refreshButton.Click += action.doGridPagerRefresh;
            CurrentPageSelection.Click += action.doCurrentPageClick;
            ReverseSelection.Click += action.doReverseSelectionClick;
            AllSelection.Click += action.doAllSelectionClick;
            storeSaleDetailsButton.Click += action.doDirectToPosStoreSaleDetails;
            salerSaleButton.Click += action.doDirectToPosSalerSale;
        }
	}	
}
