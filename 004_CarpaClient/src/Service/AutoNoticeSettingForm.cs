using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service {
    public class AutoNoticeSettingForm : Form {
		/// <summary>
		/// 控件 grid 实例
		/// </summary>
		internal XWGrid grid;

		/// <summary>
		/// 自动生成自 AutoNoticeSettingForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            this.grid = base.GetControl<XWGrid>("grid");
            // The checkbox column is looked up by its generated name, which includes the 卍
            // characters. Renaming the column in the gaml breaks this lookup.
            CheckBoxColumn __卍grid卍checkBoxColumn1 = base.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn1");

			AutoNoticeSettingAction AutoNoticeSettingAction = (AutoNoticeSettingAction)Action;
			
			// 控件：AutoNoticeSettingForm 窗口关闭事件。
   			base.Closing += AutoNoticeSettingAction.onFormClosing; 
   			// 控件：grid 单元格开始编辑事件。
   			grid.CellBeginEdit += AutoNoticeSettingAction.OnCellBeginEdit; 
   			// 控件：卍grid卍　事件。
   			__卍grid卍checkBoxColumn1.Change += AutoNoticeSettingAction.OnCheckBoxChanged; 
		}
	}
}
