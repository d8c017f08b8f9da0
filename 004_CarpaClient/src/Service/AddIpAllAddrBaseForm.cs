/*
 * Fetches the grid into a field and sends clicks on the unnamed __button1 to
 * AddIpAllAddrBaseAction.save, the only handler this window attaches. The grid gets no events
 * here, and __button1 is kept local because nothing after this method needs it.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class AddIpAllAddrBaseForm: Form 
	{

		/// <summary>
		/// 控件：表格            
		/// </summary>
        internal XWGrid grid;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            Button __button1 = GetControl<Button>("__button1");
            AddIpAllAddrBaseAction act = (AddIpAllAddrBaseAction)Action;

            __button1.Click += new System.EventHandler(act.save);
        }
        /// <summary>
        /// AddIpAllAddrBase的构造函数
        /// 创建AddIpAllAddrBaseForm对象
        /// </summary>
        public AddIpAllAddrBaseForm()
        {
        }
	}
}
