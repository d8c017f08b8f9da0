/*
 * Binds a generated report window to StatTypeBuyDetailBaseAction. InitializeAction stores these
 * controls as fields: the billType hidden field, two labels, the grid, the print button and panel,
 * a ReportAction named tReport, and two buttons. It then wires the form's Loading event, the
 * grid's cell rendering, row double-click, row hover and post-bind events, and both button clicks
 * to the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class StatTypeBuyDetailBaseForm: Form 
	{

		/// <summary>
		/// 控件：编辑框            
		/// </summary>
        internal HiddenField billType;
        /// <summary>
        /// 控件：标签            
        /// </summary>
        internal Label lblReport;
        /// <summary>
        /// 控件：标签            
        /// </summary>
        internal Label lblDate;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        /// <summary>
        /// 控件：打印按钮            
        /// </summary>
        internal XWPrintButton btnPrint;
        /// <summary>
        /// 控件：报表：tReport            
        /// </summary>
        internal ReportAction tReport;
        /// <summary>
        /// 控件：横向间隔            
        /// </summary>
        internal HSpacer printPannel;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button btnShowBill;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button btnBillType;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            billType = GetControl<HiddenField>("billType");
            lblReport = GetControl<Label>("lblReport");
            lblDate = GetControl<Label>("lblDate");
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            // tReport is fetched through GetControl like the visible controls, even though its
            // type is ReportAction. It gets no handler here.
            tReport = GetControl<ReportAction>("tReport");
            printPannel = GetControl<HSpacer>("printPannel");
            btnShowBill = GetControl<Button>("btnShowBill");
            btnBillType = GetControl<Button>("btnBillType");
            // The explicit cast throws InvalidCastException if Action is not a
            // StatTypeBuyDetailBaseAction, and then none of the handlers below is attached.
            StatTypeBuyDetailBaseAction act = (StatTypeBuyDetailBaseAction)Action;

            // Loading is subscribed on the form itself, so doLoading is tied to this window rather
            // than to any one control.
            this.Loading += new System.EventHandler(act.doLoading);
            // CellRendering carries DataGridCellRenderingEventArgs, so doCellRendering works per
            // cell, unlike the row-level events below.
            grid.CellRendering += new System.EventHandler<DataGridCellRenderingEventArgs>(act.doCellRendering);
            // RowDoubleClick and btnShowBill both call doShowBill, giving two paths into one
            // handler.
            grid.RowDoubleClick += new System.EventHandler(act.doShowBill);
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            grid.AfterDataBind += new System.EventHandler(act.doAfterDataBind);
            btnShowBill.Click += new System.EventHandler(act.doShowBill);
            btnBillType.Click += new System.EventHandler(act.doBillType);
        }
        /// <summary>
        /// StatTypeBuyDetailBase的构造函数
        /// 创建StatTypeBuyDetailBaseForm对象
        /// </summary>
        public StatTypeBuyDetailBaseForm()
        {
        }
	}
}
