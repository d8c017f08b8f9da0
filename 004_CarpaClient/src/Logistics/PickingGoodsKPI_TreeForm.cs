/*
 * Connects a generated window to PickingGoodsKPI_TreeAction. The window has two date labels, a
 * grid and btnPre/btnNext layer buttons. InitializeAction stores those controls as fields, keeps
 * three unnamed buttons as locals, and sends grid and button events to the action. btnPre and
 * btnNext receive no handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Logistics
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class PickingGoodsKPI_TreeForm: Form 
	{

		/// <summary>
		/// 控件：标签            
		/// </summary>
        internal Label startdate;
        /// <summary>
        /// 控件：标签            
        /// </summary>
        internal Label enddate;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal XWGrid grid;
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
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            grid = GetControl<XWGrid>("grid");
            // __button1 to __button3 are locals. After this method returns, only their click
            // subscriptions tie them to the action.
            Button __button1 = GetControl<Button>("__button1");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            PickingGoodsKPI_TreeAction act = (PickingGoodsKPI_TreeAction)Action;

            // NonNextLayerDoubleClick and the __button2 click both call doShowDetail, so a
            // double-click and the button run the same handler.
            grid.NonNextLayerDoubleClick += new System.EventHandler(act.doShowDetail);
            // The row-hover event carries DataGridRowMouseEnterEventArgs, so doRowMouseEnter must
            // accept that argument type, not plain EventArgs.
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            __button1.Click += new System.EventHandler(act.doInput);
            __button2.Click += new System.EventHandler(act.doShowDetail);
            __button3.Click += new System.EventHandler(act.doShowLine);
        }
        /// <summary>
        /// PickingGoodsKPI_Tree的构造函数
        /// 创建PickingGoodsKPI_TreeForm对象
        /// </summary>
        public PickingGoodsKPI_TreeForm()
        {
        }
	}
}
