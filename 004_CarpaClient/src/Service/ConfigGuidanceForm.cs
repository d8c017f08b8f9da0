using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service {
    public class ConfigGuidanceForm : Form {
		/// <summary>
		/// 控件 ServerIP 实例
		/// </summary>
		internal TextEdit ServerIP;
		/// <summary>
		/// 控件 hideCurrentServerIP 实例
		/// </summary>
		internal HiddenField hideCurrentServerIP;
		/// <summary>
		/// 控件 grid 实例
		/// </summary>
		internal XWGrid grid;
		/// <summary>
		/// 控件 selectedGrid 实例
		/// </summary>
		internal XWGrid selectedGrid;

		/// <summary>
		/// 自动生成自 ConfigGuidanceForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // hideCurrentServerIP is a hidden field next to the editable ServerIP box.
            this.ServerIP = base.GetControl<TextEdit>("ServerIP");
            this.hideCurrentServerIP = base.GetControl<HiddenField>("hideCurrentServerIP");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            Button __button4 = base.GetControl<Button>("__button4");
            Button __button5 = base.GetControl<Button>("__button5");
            // grid lists the candidate items and selectedGrid holds the chosen ones. Buttons 2 to
            // 5 move items between the two grids.
            this.selectedGrid = base.GetControl<XWGrid>("selectedGrid");
            Button __button6 = base.GetControl<Button>("__button6");
            Button __button7 = base.GetControl<Button>("__button7");
            Button __button8 = base.GetControl<Button>("__button8");

			// Action must be a ConfigGuidanceAction or the cast throws.
			ConfigGuidanceAction ConfigGuidanceAction = (ConfigGuidanceAction)Action;
			
			// 控件：测试连接(__button1) 点击事件。
			__button1.Click += ConfigGuidanceAction.btnConnection; 
			// 控件：全选(__button2) 点击事件。
			__button2.Click += ConfigGuidanceAction.btnAddAll; 
			// 控件：选定(__button3) 点击事件。
			__button3.Click += ConfigGuidanceAction.btnAdd; 
			// 控件：全移(__button4) 点击事件。
			__button4.Click += ConfigGuidanceAction.btnRemove; 
			// 控件：全移(__button5) 点击事件。
			__button5.Click += ConfigGuidanceAction.btnRemoveAll; 
			// 控件：上一步(__button6) 点击事件。
			__button6.Click += ConfigGuidanceAction.btnPre; 
			// 控件：重启应用系统(__button7) 点击事件。
			__button7.Click += ConfigGuidanceAction.btnOk; 
			// 控件：取消(__button8) 点击事件。
   			__button8.Click += ConfigGuidanceAction.btnCancel; 
		}
	}
}
