using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Repair
{
    public class WxStockInitBaseForm : Form
    {
        internal HiddenField parid;
        internal HiddenField costing;
        internal XWSelectorEdit ktype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction btnReportName;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button modifyStart;
        internal Button btnImport;
        protected override void InitializeAction()
        {
            parid = GetControl<HiddenField>("parid");
            costing = GetControl<HiddenField>("costing");
            ktype = GetControl<XWSelectorEdit>("ktype");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnReportName = GetControl<ReportAction>("btnReportName");
            printPannel = GetControl<HSpacer>("printPannel");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            modifyStart = GetControl<Button>("modifyStart");
            // The __button controls go into locals, not fields, so no member of the form refers to
            // them after this method ends.
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            Button _Button2;
            _Button2 = GetControl<Button>("__button2");
            Button _Button3;
            _Button3 = GetControl<Button>("__button3");
            btnImport = GetControl<Button>("btnImport");
            // The cast throws InvalidCastException unless the form was given a
            // WxStockInitBaseAction.
            WxStockInitBaseAction _WxStockInitBaseAction = (WxStockInitBaseAction)this.Action;
            this.Loading += new EventHandler(_WxStockInitBaseAction.DoFormLoading);
            this.Loaded += new EventHandler(_WxStockInitBaseAction.OnLoaded);
            this.ktype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(_WxStockInitBaseAction.doStockSelected);
            // A NonNextLayerDoubleClick on the grid and a click on modifyStart both run
            // doEditStart, so both gestures start the same edit.
            this.grid.NonNextLayerDoubleClick += new EventHandler(_WxStockInitBaseAction.doEditStart);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(_WxStockInitBaseAction.doRowMouseEnter);
            this.modifyStart.Click += new EventHandler(_WxStockInitBaseAction.doEditStart);
            _Button1.Click += new EventHandler(_WxStockInitBaseAction.doEditSerial);
            _Button2.Click += new EventHandler(_WxStockInitBaseAction.ShowStockDis);
            _Button3.Click += new EventHandler(_WxStockInitBaseAction.doQueryCond);
            this.btnImport.Click += new EventHandler(_WxStockInitBaseAction.doImport);
        }
    }
}
