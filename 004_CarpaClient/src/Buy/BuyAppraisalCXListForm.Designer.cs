namespace CarpaClient.Buy
{
    using System;
    /// <summary>
    /// 本类声明了窗体的界面，请不要修改本类代码
    /// </summary>
    public class BuyAppraisalCXListForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label lbldata;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        /// <summary>
        /// 报表
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction tReport;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        /// <summary>
        /// 切换单据类型
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnBillType;

        /// <summary>
        /// 定位单据分录
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnLine;

        /// <summary>
        /// 查看明细账
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnMx;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.lbldata = base.GetControl<Galbenia.Windows.Controls.Label>("lbldata");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button cpanelbutton1Cast = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            CarpaClient.Buy.BuyAppraisalCXListAction action = ((CarpaClient.Buy.BuyAppraisalCXListAction)(this.Action));
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            cpanelbutton1Cast.Click += new System.EventHandler(action.doGridPagerRefresh);
            this.btnBillType.Click += new System.EventHandler(action.doBillType);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
