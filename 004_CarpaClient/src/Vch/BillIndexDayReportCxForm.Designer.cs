namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// BillIndexDayReportCxForm 控件集
    /// </summary>
    public partial class BillIndexDayReportCxForm : Form
    {
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button ShowSerial;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.ShowSerial = this.GetControl<Galbenia.Windows.Controls.Button>("ShowSerial");
            CarpaClient.Vch.BillIndexDayReportCxAction thisAction = ((CarpaClient.Vch.BillIndexDayReportCxAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(thisAction.doShowBill);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(thisAction.doRowRendering);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(thisAction.doRowMouseEnter);
            this.grid.AfterDataBind += new System.EventHandler(thisAction.doAfterDataBind);
            __button1.Click += new System.EventHandler(thisAction.doGridPagerRefresh);
            __button2.Click += new System.EventHandler(thisAction.doSort);
            __button3.Click += new System.EventHandler(thisAction.doShowBill);
            __button4.Click += new System.EventHandler(thisAction.doFilter);
            this.ShowSerial.Click += new System.EventHandler(thisAction.doShowSerial);
        }
    }
}
