/*
 * Fetches a grid, a print button and a close button into fields, and attaches only the form's
 * Loading event, which goes to MultiStockPcAction.DoFormLoading. None of the three controls gets a
 * handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class MultiStockPcForm: Form 
	{

		/// <summary>
		/// 控件：表格            
		/// </summary>
        internal XWGrid grid;
        /// <summary>
        /// 控件：打印按钮            
        /// </summary>
        internal XWPrintButton btnPrint;
        /// <summary>
        /// 控件：关闭按钮            
        /// </summary>
        internal CloseButton btnClose;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnClose = GetControl<CloseButton>("btnClose");
            // The explicit cast throws InvalidCastException if Action is not a MultiStockPcAction,
            // and the Loading handler is then never attached.
            MultiStockPcAction act = (MultiStockPcAction)Action;

            this.Loading += new System.EventHandler(act.DoFormLoading);
        }
        /// <summary>
        /// MultiStockPc的构造函数
        /// 创建MultiStockPcForm对象
        /// </summary>
        public MultiStockPcForm()
        {
        }
	}
}
