using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip {
/// <summary>
	/// 读取所有定义的控件变量
	/// </summary>
    public class UQueryConsumeDetailForm : Form {
		/// <summary>
		/// 控件 sOtype 实例
		/// </summary>
		internal XWSelectorEdit sOtype;
		/// <summary>
		/// 控件 vipcardno 实例
		/// </summary>
		internal XWSelectorEdit vipcardno;
		/// <summary>
		/// 控件 Branch 实例
		/// </summary>
		internal XWSelectorEdit Branch;
		/// <summary>
		/// 控件 Employee 实例
		/// </summary>
		internal XWSelectorEdit Employee;		
		/// <summary>
		/// 控件 operate 实例
		/// </summary>
		internal XWSelectorEdit operate;
		/// <summary>
		/// 控件 syBranch 实例
		/// </summary>
		internal XWSelectorEdit syBranch;
		/// <summary>
		/// 控件 grid 实例
		/// </summary>
		internal XWGrid grid;

		/// <summary>
		/// 自动生成自 UQueryConsumeDetailForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // Each name must match a control name in UQueryConsumeDetailForm.gaml. GetControl is
            // how these fields get their values.
            this.sOtype = base.GetControl<XWSelectorEdit>("sOtype");
            this.vipcardno = base.GetControl<XWSelectorEdit>("vipcardno");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.operate = base.GetControl<XWSelectorEdit>("operate");
            this.syBranch = base.GetControl<XWSelectorEdit>("syBranch");
            // The three buttons are kept only as locals because they are needed just for hooking
            // up events.
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");

			// Action must be a UQueryConsumeDetailAction, or this cast throws before any handler
			// is attached.
			UQueryConsumeDetailAction UQueryConsumeDetailAction = (UQueryConsumeDetailAction)Action;
			
			// 控件：查询范围(__button1) 点击事件。
			__button1.Click += UQueryConsumeDetailAction.doStat; 
			// 控件：查询(__button2) 点击事件。
   		__button2.Click += UQueryConsumeDetailAction.ShowList; 
   		// 控件：查看明细(__button3) 点击事件。
   		__button3.Click += UQueryConsumeDetailAction.ShowDetail; 
		}
	}
}
