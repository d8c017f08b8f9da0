/*
 * Looks up three radio buttons, rad1 to rad3, and stores them as fields for this window, with no
 * event handlers attached.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using SelneFen.QP.Stat;
namespace CarpaClient.QP.Stat
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class StockPtypeAnsiEditForm: Form 
	{

		/// <summary>
		/// 控件：单选按钮            
		/// </summary>
        internal RadioButton rad1;
        /// <summary>
        /// 控件：单选按钮            
        /// </summary>
        internal RadioButton rad2;
        /// <summary>
        /// 控件：单选按钮            
        /// </summary>
        internal RadioButton rad3;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            rad1 = GetControl<RadioButton>("rad1");
            rad2 = GetControl<RadioButton>("rad2");
            rad3 = GetControl<RadioButton>("rad3");
            // The cast still checks that Action is a StockPtypeAnsiEditAction and throws
            // InvalidCastException if it is not.
            StockPtypeAnsiEditAction act = (StockPtypeAnsiEditAction)Action;
        }
        /// <summary>
        /// StockPtypeAnsiEdit的构造函数
        /// 创建StockPtypeAnsiEditForm对象
        /// </summary>
        public StockPtypeAnsiEditForm()
        {
        }
	}
}
