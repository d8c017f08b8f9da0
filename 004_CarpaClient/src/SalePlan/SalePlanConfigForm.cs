using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan {
/// <summary>
	/// 读取所有定义的控件变量
	/// </summary>
    public class SalePlanConfigForm : Form {
		/// <summary>
		/// 控件 SalePlanConfig 实例
		/// </summary>
		internal HPanel SalePlanConfig;
		/// <summary>
		/// 控件 configTitle 实例
		/// </summary>
		internal Label configTitle;
		/// <summary>
		/// 控件 Grid 实例
		/// </summary>
		internal XWGrid Grid;

		/// <summary>
		/// 自动生成自 SalePlanConfigForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // SalePlanConfig and configTitle are exposed so the action can change the panel and
            // the heading.
            this.SalePlanConfig = base.GetControl<HPanel>("SalePlanConfig");
            this.configTitle = base.GetControl<Label>("configTitle");
            this.Grid = base.GetControl<XWGrid>("Grid");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");

			// Action must be a SalePlanConfigAction or the cast throws.
			SalePlanConfigAction SalePlanConfigAction = (SalePlanConfigAction)Action;
			
			// 控件：Grid 行双击事件。
			Grid.RowDoubleClick += SalePlanConfigAction.doEdit; 
			// 控件：新增(__button1) 点击事件。
			__button1.Click += SalePlanConfigAction.doAdd; 
			// 控件：修改(__button2) 点击事件。
			__button2.Click += SalePlanConfigAction.doEdit; 
			// 控件：删除(__button3) 点击事件。
   			__button3.Click += SalePlanConfigAction.doDelete; 
		}
	}
}
