using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stat
{
    public class StatTypeListBaseForm : Form
    {
        internal HiddenField billType;
        internal HiddenField DisplayZero;
        internal HiddenField Displaydopreferencemoney;
        internal Label lblReport;
        internal HPanel SaleH;
        internal Label lbldata;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal HSpacer printPannel;
        internal Button btnDelView;
        internal Button btnRed;
        internal Button btnBillType;
        internal Button btnMonth;
        internal Button btnLine;
        internal Button btnMx;
        internal Button btnSaleTotalDetail;
        internal Button btnpreferencemoney;
        internal Button btnShowZero;
        protected override void InitializeAction()
        {
            billType = GetControl<HiddenField>("billType");
            DisplayZero = GetControl<HiddenField>("DisplayZero");
            Displaydopreferencemoney = GetControl<HiddenField>("Displaydopreferencemoney");
            lblReport = GetControl<Label>("lblReport");
            SaleH = GetControl<HPanel>("SaleH");
            lbldata = GetControl<Label>("lbldata");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            tReport = GetControl<ReportAction>("tReport");
            printPannel = GetControl<HSpacer>("printPannel");
            // The two __button controls are held only in locals; after this method they are
            // reachable only through the sender passed to their handlers.
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            btnDelView = GetControl<Button>("btnDelView");
            btnRed = GetControl<Button>("btnRed");
            btnBillType = GetControl<Button>("btnBillType");
            btnMonth = GetControl<Button>("btnMonth");
            btnLine = GetControl<Button>("btnLine");
            btnMx = GetControl<Button>("btnMx");
            btnSaleTotalDetail = GetControl<Button>("btnSaleTotalDetail");
            btnpreferencemoney = GetControl<Button>("btnpreferencemoney");
            Button _Button2;
            _Button2 = GetControl<Button>("__button2");
            btnShowZero = GetControl<Button>("btnShowZero");
            // Throws InvalidCastException unless Action is a StatTypeListBaseAction.
            StatTypeListBaseAction _StatTypeListBaseAction = (StatTypeListBaseAction)this.Action;
            this.Loading += new EventHandler(_StatTypeListBaseAction.doFormLoading);
            this.unit.Change += new EventHandler(_StatTypeListBaseAction.doonchange);
            // AfterDataBind, RowMouseEnter and RowRendering let the action react to the grid's
            // bound data and to individual rows.
            this.grid.AfterDataBind += new EventHandler(_StatTypeListBaseAction.doAfterDataBind);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(_StatTypeListBaseAction.doRowMouseEnter);
            // doShowDetail has two entry points: a NonNextLayerDoubleClick on the grid and a click
            // on btnMx below.
            this.grid.NonNextLayerDoubleClick += new EventHandler(_StatTypeListBaseAction.doShowDetail);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(_StatTypeListBaseAction.doRending);
            _Button1.Click += new EventHandler(_StatTypeListBaseAction.doGridPagerRefresh);
            this.btnDelView.Click += new EventHandler(_StatTypeListBaseAction.doDelView);
            this.btnRed.Click += new EventHandler(_StatTypeListBaseAction.doRed);
            this.btnBillType.Click += new EventHandler(_StatTypeListBaseAction.doBillType);
            this.btnMonth.Click += new EventHandler(_StatTypeListBaseAction.doMonth);
            this.btnLine.Click += new EventHandler(_StatTypeListBaseAction.doShowLine);
            this.btnMx.Click += new EventHandler(_StatTypeListBaseAction.doShowDetail);
            this.btnSaleTotalDetail.Click += new EventHandler(_StatTypeListBaseAction.doSaleTotalDetail);
            this.btnpreferencemoney.Click += new EventHandler(_StatTypeListBaseAction.dopreferencemoney);
            // Which handler each unnamed button gets depends only on the name passed to
            // GetControl: "__button1" gets doGridPagerRefresh and "__button2" gets doShowQuery.
            _Button2.Click += new EventHandler(_StatTypeListBaseAction.doShowQuery);
            this.btnShowZero.Click += new EventHandler(_StatTypeListBaseAction.doShowZero);
        }
    }
}
