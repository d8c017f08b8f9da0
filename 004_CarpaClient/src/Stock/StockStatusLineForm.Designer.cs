namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class StockStatusLineForm : Form {
        
        internal HiddenField strStockList;
        
        internal HiddenField startdate;
        
        internal HiddenField serialdate;
        
        internal HiddenField showzeroHd;
        
        internal HiddenField sCostPrice;
        
        internal HPanel HPanel;
        
        internal TextLabel txtKtype;
        
        internal TextLabel txtEndDate;
        
        internal TextLabel txtStype;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal Button shownozero;
        
        internal Button showzero;
        
        internal PopupMenu DISDropDown;
        
        internal Button pcmxBtn;
        
        internal PopupMenu pmDropDown;
        
        internal MenuItem pcBtn;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.strStockList = this.GetControl<HiddenField>("strStockList");
            this.startdate = this.GetControl<HiddenField>("startdate");
            this.serialdate = this.GetControl<HiddenField>("serialdate");
            this.showzeroHd = this.GetControl<HiddenField>("showzeroHd");
            this.sCostPrice = this.GetControl<HiddenField>("sCostPrice");
            this.HPanel = this.GetControl<HPanel>("HPanel");
            this.txtKtype = this.GetControl<TextLabel>("txtKtype");
            this.txtEndDate = this.GetControl<TextLabel>("txtEndDate");
            this.txtStype = this.GetControl<TextLabel>("txtStype");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.shownozero = this.GetControl<Button>("shownozero");
            this.showzero = this.GetControl<Button>("showzero");
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            this.DISDropDown = this.GetControl<PopupMenu>("DISDropDown");
            MenuItem menuItem1 = this.GetControl<MenuItem>("__menuItem1");
            MenuItem menuItem2 = this.GetControl<MenuItem>("__menuItem2");
            this.pcmxBtn = this.GetControl<Button>("pcmxBtn");
            Button button4 = this.GetControl<Button>("__button4");
            Button button5 = this.GetControl<Button>("__button5");
            Button button6 = this.GetControl<Button>("__button6");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            MenuItem menuItem3 = this.GetControl<MenuItem>("__menuItem3");
            this.pcBtn = this.GetControl<MenuItem>("pcBtn");
            MenuItem menuItem4 = this.GetControl<MenuItem>("__menuItem4");
            MenuItem menuItem5 = this.GetControl<MenuItem>("__menuItem5");
            MenuItem menuItem6 = this.GetControl<MenuItem>("__menuItem6");
            MenuItem menuItem7 = this.GetControl<MenuItem>("__menuItem7");
            StockStatusLineAction that = ((StockStatusLineAction)(base.Action));
            this.Loading += that.DoFormLoading;
            this.grid.RowDoubleClick += that.doShowDetail;
            this.grid.RowMouseEnter += that.doRowMouseEnter;
            this.grid.RowRendering += that.doRending;
            this.shownozero.Click += that.doShowNoZero;
            this.showzero.Click += that.doShowZero;
            button1.Click += that.doSort;
            button2.Click += that.doShowDetail;
            button3.Click += that.doSelectStock;
            menuItem1.Click += that.doDistribute;
            menuItem2.Click += that.doDistribute;
            this.pcmxBtn.Click += that.doPcMx;
            button4.Click += that.doQuerySerial;
            button5.Click += that.doShowHistory;
            button6.Click += that.doShowPriceType;
            menuItem3.Click += that.doShowHint;
            this.pcBtn.Click += that.doPcMx;
            menuItem4.Click += that.doSelectCargo;
            menuItem5.Click += that.doSelectFreeItem;
            menuItem6.Click += that.doSelectGoodsNumber;
            menuItem7.Click += that.doPtypeQuery;
        }
    }
}
