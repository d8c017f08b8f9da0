/*
 * Wires a one-field edit window. InitializeAction stores the qccz number edit as a field and sends
 * clicks on the unnamed __button1 to VipIniCzEditAction.doConfirm. qccz has no handler of its own
 * here, so only the button click reaches the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class VipIniCzEditForm: Form 
	{

		/// <summary>
		/// 控件：数字编辑框            
		/// </summary>
        internal NumberEdit qccz;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            qccz = GetControl<NumberEdit>("qccz");
            Button __button1 = GetControl<Button>("__button1");
            VipIniCzEditAction act = (VipIniCzEditAction)Action;

            __button1.Click += new System.EventHandler(act.doConfirm);
        }
        /// <summary>
        /// VipIniCzEdit的构造函数
        /// 创建VipIniCzEditForm对象
        /// </summary>
        public VipIniCzEditForm()
        {
        }
	}
}
