using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.ShortcutMenu {
/// <summary>
	/// 读取所有定义的控件变量
	/// </summary>
    public class SetShortcutMenuForm : Form {
		/// <summary>
		/// 控件 tree 实例
		/// </summary>
		internal TreeView tree;
		/// <summary>
		/// 控件 toRight 实例
		/// </summary>
		internal ImageButton toRight;
		/// <summary>
		/// 控件 toLeft 实例
		/// </summary>
		internal ImageButton toLeft;
		/// <summary>
		/// 控件 toUp 实例
		/// </summary>
		internal ImageButton toUp;
		/// <summary>
		/// 控件 toDown 实例
		/// </summary>
		internal ImageButton toDown;
		/// <summary>
		/// 控件 grid 实例
		/// </summary>
		internal XWGrid grid;

		/// <summary>
		/// 自动生成自 SetShortcutMenuForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            this.tree = base.GetControl<TreeView>("tree");
            this.toRight = base.GetControl<ImageButton>("toRight");
            this.toLeft = base.GetControl<ImageButton>("toLeft");
            this.toUp = base.GetControl<ImageButton>("toUp");
            this.toDown = base.GetControl<ImageButton>("toDown");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");

			// Action must be a SetShortcutMenuAction or the cast throws.
			SetShortcutMenuAction SetShortcutMenuAction = (SetShortcutMenuAction)Action;
			
			// 控件：tree 树节点权限设置功能选中改变事件。
			tree.TreeNodeIsCheckedChanged += SetShortcutMenuAction.DoTreeNodeIsCheckedChanged; 
			// 控件：000001(toRight) 点击事件。
			toRight.Click += SetShortcutMenuAction.DoSelectMenuItem; 
			// 控件：000002(toLeft) 点击事件。
			toLeft.Click += SetShortcutMenuAction.DoDeleteMenuItem; 
			// 控件：000003(toUp) 点击事件。
			toUp.Click += SetShortcutMenuAction.DoUpMenuItem; 
			// 控件：000004(toDown) 点击事件。
			toDown.Click += SetShortcutMenuAction.DoDownMenuItem; 
			// 控件：清除使用记录(__button1) 点击事件。
			__button1.Click += SetShortcutMenuAction.Clear; 
			// 控件：保存快捷菜单(__button2) 点击事件。
   			__button2.Click += SetShortcutMenuAction.DoOk; 
		}
	}
}
