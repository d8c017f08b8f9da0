/*
 * Connects a generated layered report window to SaleHzFxQhAction. InitializeAction stores a hidden
 * btypeid, the queryDate label, the grid, the pgCustomer pager, and the print and layer buttons as
 * fields. It then subscribes only grid and pager events: summary loading, layer changing, the
 * pre-bind step, row rendering and page-index changes. The print and layer buttons receive no
 * handlers here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Sale
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class SaleHzFxQhForm: Form 
	{

		/// <summary>
		/// 控件：编辑框            
		/// </summary>
        internal HiddenField btypeid;
        /// <summary>
        /// 控件：标签            
        /// </summary>
        internal Label queryDate;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal XWGrid grid;
        /// <summary>
        /// 控件：表格名称：pgCustomer            
        /// </summary>
        internal DataPager pgCustomer;
        /// <summary>
        /// 控件：打印按钮            
        /// </summary>
        internal XWPrintButton btnPrint;
        /// <summary>
        /// 控件：横向间隔            
        /// </summary>
        internal HSpacer printPannel;
        /// <summary>
        /// 控件：上一级别按钮            
        /// </summary>
        internal XWPrevLayerButton btnPre;
        /// <summary>
        /// 控件：下一级别按钮            
        /// </summary>
        internal XWNextLayerButton btnNext;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            btypeid = GetControl<HiddenField>("btypeid");
            queryDate = GetControl<Label>("queryDate");
            grid = GetControl<XWGrid>("grid");
            // pgCustomer is a separate DataPager control, not part of the grid, so its events are
            // wired on their own below.
            pgCustomer = GetControl<DataPager>("pgCustomer");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            SaleHzFxQhAction act = (SaleHzFxQhAction)Action;

            grid.SummaryLoaded += new System.EventHandler(act.doSummaryLoaded);
            // LayerChanging passes XWGridLayerChangingEventArgs, so doLayerChanging must take that
            // argument type.
            grid.LayerChanging += new System.EventHandler<XWGridLayerChangingEventArgs>(act.doLayerChanging);
            grid.BeforeDataBind += new System.EventHandler(act.doBeforeDataBind);
            // RowRendering passes DataGridRowRenderingEventArgs, which sets the signature
            // doRowRendering must have.
            grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(act.doRowRendering);

            // A page change on the pager goes to doCustomerPageIndexChanged, not to any grid
            // handler.
            pgCustomer.PageIndexChanged += new System.EventHandler(act.doCustomerPageIndexChanged);
        }
        /// <summary>
        /// SaleHzFxQh的构造函数
        /// 创建SaleHzFxQhForm对象
        /// </summary>
        public SaleHzFxQhForm()
        {
        }
	}
}
