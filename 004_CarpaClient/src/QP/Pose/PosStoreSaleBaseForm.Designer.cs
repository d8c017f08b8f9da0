using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    public class PosStoreSaleBaseForm : Form
    {
        #region Variables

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

        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.startdate = GetControl<Label>("startdate");
            this.enddate = GetControl<Label>("enddate");
            this.lblStype = GetControl<Label>("lblStype");
            this.StypeName = GetControl<TextLabel>("StypeName");
            this.StockName = GetControl<TextLabel>("StockName");
            this.grid = GetControl<XWGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.printPannel = GetControl<HSpacer>("printPannel");
            this.BillSelection = GetControl<XWMenuButton>("BillSelection");
            this.pmDropDown = GetControl<PopupMenu>("pmDropDown");
            this.CurrentPageSelection = GetControl<MenuItem>("CurrentPageSelection");
            this.ReverseSelection = GetControl<MenuItem>("ReverseSelection");
            this.AllSelection = GetControl<MenuItem>("AllSelection");

            PosStoreSaleBaseAction action = (PosStoreSaleBaseAction)Action;
            this.grid.AfterDataBind += new EventHandler(action.doBindHistoryData);
            GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1").Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckChange);
            GetControl<Button>("__button1").Click += new EventHandler(action.doGridPagerRefresh);
            this.CurrentPageSelection.Click += new EventHandler(action.doCurrentPageClick);
            this.ReverseSelection.Click += new EventHandler(action.doReverseSelectionClick);
            this.AllSelection.Click += new EventHandler(action.doAllSelectionClick);
            GetControl<Button>("__button2").Click += new EventHandler(action.doDirectToPosStoreSaleDetails);
            GetControl<Button>("__button3").Click += new EventHandler(action.doDirectToPosSale);
            GetControl<Button>("__button4").Click += new EventHandler(action.doDirectToPosSalerSale);
        }
        #endregion
    }
}
