/*
 * Wires a small selection window. InitializeAction fetches the database dropdown and the okBtn
 * button into fields, then sends okBtn clicks to DataBaseSelectAction.DoConfirm. The dropdown gets
 * no handler here, so the button click is the only event that reaches the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Login
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class DataBaseSelectForm: Form 
	{

		/// <summary>
		/// 控件：下拉编辑框            
		/// </summary>
        internal DropDownEdit database;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button okBtn;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            database = GetControl<DropDownEdit>("database");
            okBtn = GetControl<Button>("okBtn");
            DataBaseSelectAction act = (DataBaseSelectAction)Action;

            okBtn.Click += new System.EventHandler(act.DoConfirm);
        }
        /// <summary>
        /// DataBaseSelect的构造函数
        /// 创建DataBaseSelectForm对象
        /// </summary>
        public DataBaseSelectForm()
        {
        }
	}
}
