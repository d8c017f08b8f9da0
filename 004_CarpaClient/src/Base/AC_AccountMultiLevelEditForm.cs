/*
 * Wires an account editing form to AC_AccountMultiLevelEditAction. A drop-down, a tree, a grid
 * with a multi-select column, and several buttons are fetched. Their change, selection,
 * row-rendering and click events are then sent to the action.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;


namespace CarpaClient.Base
{
	public class AC_AccountMultiLevelEditForm : Form
	{
		internal DropDownEdit stypeseleced;
		internal TreeView tree1;
		internal XWGrid grid;
		internal Label lab1;
		internal Label lab2;
		internal Button btnOk;
		internal Button btnatypesave;
		internal Button btnHaveAll;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		   	//指定部件
			stypeseleced = GetControl<DropDownEdit>("stypeseleced");
			tree1 = GetControl<TreeView>("tree1");
			grid = GetControl<XWGrid>("grid");
			MultiSelectColumn __卍grid卍multiSelectColumn1=GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			lab1 = GetControl<Label>("lab1");
			lab2 = GetControl<Label>("lab2");
			btnOk = GetControl<Button>("btnOk");
			btnatypesave = GetControl<Button>("btnatypesave");
			btnHaveAll = GetControl<Button>("btnHaveAll");
			// The multi-select column and close button are locals, needed only to attach
			// OnAtypeCheckBoxChanged and doclose.
			CloseButton __closeButton1=GetControl<CloseButton>("__closeButton1");

			//定义行为（设置事件处理函数）
			AC_AccountMultiLevelEditAction action=(AC_AccountMultiLevelEditAction)this.Action;
			this.stypeseleced.Change += new EventHandler(action.dostypeChange);
			this.tree1.SelectionChanged += new EventHandler(action.doshowaccount);
			// RowRendering and the column's Change use typed EventHandler<T>, so doRowRendering
			// and OnAtypeCheckBoxChanged must accept those argument types.
			this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
			__卍grid卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnAtypeCheckBoxChanged);
			this.btnOk.Click += new EventHandler(action.doOk);
			this.btnatypesave.Click += new EventHandler(action.doAtypeSave);
			this.btnHaveAll.Click += new EventHandler(action.OnHaveAll);
			__closeButton1.Click +=new EventHandler(action.doclose);
		}
	}
}
