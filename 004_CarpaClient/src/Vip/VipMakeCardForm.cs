using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip {
/// <summary>
	/// 读取所有定义的控件变量
	/// </summary>
    public class VipMakeCardForm : Form {
		/// <summary>
		/// 控件 VIPZKGL_XG 实例
		/// </summary>
		internal HiddenField VIPZKGL_XG;
		/// <summary>
		/// 控件 VipType 实例
		/// </summary>
		internal XWSelectorEdit VipType;
		/// <summary>
		/// 控件 state 实例
		/// </summary>
		internal DropDownEdit state;
		/// <summary>
		/// 控件 grid 实例
		/// </summary>
		internal XWGrid grid;
		/// <summary>
		/// btnEdit 实例
		/// </summary>
		internal Button btnEdit;
		/// <summary>
		/// btnStart 实例
		/// </summary>
		internal Button btnStart;

		/// <summary>
		/// 自动生成自 VipMakeCardForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // VIPZKGL_XG is a hidden field in the gaml, so it carries a value without being shown
            // to the user.
            this.VIPZKGL_XG = base.GetControl<HiddenField>("VIPZKGL_XG");
            this.VipType = base.GetControl<XWSelectorEdit>("VipType");
            this.state = base.GetControl<DropDownEdit>("state");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            Button __button4 = base.GetControl<Button>("__button4");
            Button __button5 = base.GetControl<Button>("__button5");
            this.btnStart = base.GetControl<Button>("btnStart");

			// Action must be a VipMakeCardAction or the cast throws.
			VipMakeCardAction VipMakeCardAction = (VipMakeCardAction)Action;
			
			// 控件：查询(__button1) 点击事件。
			__button1.Click += VipMakeCardAction.doConfirm; 
			// 控件：grid 行双击事件。
			grid.RowDoubleClick += VipMakeCardAction.doEdit; 
			// 控件：确认办理客户(__button2) 点击事件。
			__button2.Click += VipMakeCardAction.doAdd; 
			// 控件：单一会员办理(__button3) 点击事件。
			__button3.Click += VipMakeCardAction.doOneAdd; 
			// 控件：修改(btnEdit) 点击事件。
			btnEdit.Click += VipMakeCardAction.doEdit; 
			// 控件：删除(__button4) 点击事件。
   			__button4.Click += VipMakeCardAction.doDelete; 
   			// 控件：止用(__button5) 点击事件。
   			__button5.Click += VipMakeCardAction.doStop; 
   			// 控件：启用(btnStart) 点击事件。
   			btnStart.Click += VipMakeCardAction.doStart; 
		}
	}
}
