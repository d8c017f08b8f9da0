using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service {
    public class DBAuthInfoForm : Form {
		/// <summary>
		/// 控件 DBUserName 实例
		/// </summary>
		internal TextEdit DBUserName;
		/// <summary>
		/// 控件 DBPWD 实例
		/// </summary>
		internal TextEdit DBPWD;

		/// <summary>
		/// 自动生成自 DBAuthInfoForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // DBPWD is a plain TextEdit, not a PasswordEdit.
            this.DBUserName = base.GetControl<TextEdit>("DBUserName");
            this.DBPWD = base.GetControl<TextEdit>("DBPWD");
            Button __button1 = base.GetControl<Button>("__button1");

			// Action must be a DBAuthInfoAction or the cast throws.
			DBAuthInfoAction DBAuthInfoAction = (DBAuthInfoAction)Action;
			
			// 控件：连接数据库(__button1) 点击事件。
   			__button1.Click += DBAuthInfoAction.btnConn; 
		}
	}
}
