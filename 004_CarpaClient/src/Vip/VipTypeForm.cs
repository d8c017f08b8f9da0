using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip
{
    public class VipTypeForm : Form
    {
        /// <summary>
		/// 自动生成自 VipTypeForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            // Only casts Action. No events are wired for this form.
            VipTypeAction VipTypeAction = (VipTypeAction)Action;
        }
    }
}
