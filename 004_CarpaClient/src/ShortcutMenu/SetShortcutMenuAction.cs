/*
 * Builds the current user's list of at most ten shortcut menu entries. Checked leaf items from a
 * menu tree are copied into a grid, where they can be reordered, removed or cleared before saving.
 * Entries are kept unique by offset. A caption that clashes with one already listed is prefixed
 * with its parent's caption. Checking a tree node cascades its state to all descendants, so a
 * whole branch can be picked at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient;
using CarpaServer.ShortcutMenu;
using CarpaServer.ShortcutMenu.Proxy;

using Carpa.Net;

namespace CarpaClient.ShortcutMenu
{
	public class SetShortcutMenuAction : PageAction<SetShortcutMenuForm, SetShortcutMenuServiceProxy>
	{
		
		public override void Initialize()
        {
            //用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();
        }


        internal void DoSelectMenuItem(object sender, EventArgs e)
		{
			// Both the checked items and their parent rows are looked up in this one flat list.
			IList treeSource = Form.GetControl<TreeView>("tree").SaveData();
			if (treeSource == null) return;

			IList gridSource = Form.grid.SaveData();
			// Refuses outright when the grid already holds ten entries.
			UIUtils.CheckError(gridSource.Count >= 10, "您已经设置了10个常用功能，不能再添加！");

			int gridRow = Form.grid.SelectedRowIndex;
			int selectCount = 0;

			// 已选的功能项不重复添加
			string offsetItems = ",";
			string modulenameItems = ",";
			// Both lookup strings start and end with a comma, so a Contains test on ",x," matches
			// whole entries only. For example, offsets "1" and "12" give ",1,12,", which does not
			// contain ",2,".
			foreach (HashObject row in gridSource)
			{
				offsetItems += row["offset"].ToString() + ",";
				modulenameItems += row["modulename"].ToString() + ",";
			}
			foreach (HashObject row in treeSource)
			{
				// Only checked rows whose issubmenu is "0" and whose offset is not already listed
				// qualify.
				if ((bool)row["isChecked"] && row["issubmenu"].ToString() == "0"
				    && !offsetItems.Contains("," + row["offset"].ToString() + ","))
				{
					HashObject newRow = new HashObject();
					// A caption already in the grid gets the parent's caption and "--" in front,
					// found by matching parentid to menuid. If no parent matches, no prefix is
					// added.
					if (modulenameItems.Contains("," + row["caption"].ToString() + ","))
					{
						// 重名时在菜单名前加上上级菜单名
						string parentname = "";
						foreach (HashObject parentrow in treeSource)
						{
							if (parentrow["menuid"].ToString() == row["parentid"].ToString())
							{
								parentname = parentrow["caption"].ToString() + "--";
								break;
							}
						}
						newRow["modulename"] = parentname + row["caption"].ToString();
					}
					else
					{
						newRow["modulename"] = row["caption"].ToString();
					}
					newRow["offset"] = row["offset"].ToString();

					// The cap is tested after the row is built but before it is added. Once the
					// limit is hit, a message is shown and the remaining tree rows are skipped.
					if (gridSource.Count >= 10 || ++selectCount > 10)
					{
						MessageBox.Show("最多可以设置10个常用功能，已经自动忽略部分选择的菜单项！");
						break;
					}

					gridSource.Add(newRow);
					// New entries join the lookup strings, so later tree rows with the same offset
					// or caption are caught too.
					offsetItems += newRow["offset"].ToString() + ",";
					modulenameItems += newRow["modulename"].ToString() + ",";
				}
			}
			Form.grid.Refresh(gridSource);
			// Reapplies the row index that was selected before the refresh.
			Form.grid.SelectedRowIndex = gridRow;
		}

       internal void DoDeleteMenuItem(object sender, EventArgs e)
       {
           if (Form.grid.RecordCount == 0) return;

           if (Form.grid.SelectedRowIndex < 0) return;

           Form.grid.DeleteSelectedRow();
       }

       internal void DoUpMenuItem(object sender, EventArgs e)
       {
           if (Form.grid.RecordCount == 0) return;

           // Moving up removes the selected row and reinserts it one index earlier.
           if (Form.grid.SelectedRowIndex == 0) return;

           var oSelectData = Form.grid.SelectedRowData;    //保存控件选中行数据
           int oSelectIndex = Form.grid.SelectedRowIndex;  //保存控件选中行位置
           Form.grid.DeleteSelectedRow();
           Form.grid.InsertRowData(oSelectIndex - 1, oSelectData);
       }

       internal void DoDownMenuItem(object sender, EventArgs e)
       {
           if (Form.grid.RecordCount == 0) return;

           if (Form.grid.SelectedRowIndex == Form.grid.RecordCount - 1) return;

           // Moving down selects the next row, removes it and reinserts it at the old index, so
           // the two rows swap. The original row then sits at index+1 and is reselected.
           var index = Form.grid.SelectedRowIndex;
           Form.grid.SetSelectedRowIndex(index + 1, true);
           var oSelectData = Form.grid.SelectedRowData;    //保存控件选中行数据
           Form.grid.DeleteSelectedRow();
           Form.grid.InsertRowData(index, oSelectData);
           Form.grid.SetSelectedRowIndex(index + 1, true);
       }

       internal void Clear(object sender, EventArgs e)
       {
           Form.grid.Clear();
       }

       internal void DoOk(object sender, EventArgs e)
       {
            var list = Form.GetControl<XWGrid>("grid").SaveData();

			// The saved list is stored against AppUtils.UserID.
			Service.SaveShortcutMenuList(AppUtils.UserID, list, delegate(bool result)
				{
					UIUtils.CheckError(!result, "数据库操作失败，设置失败！");
					Form.DoOk();
				});
		}

       internal void DoTreeNodeIsCheckedChanged(object sender, TreeNodeIsCheckedChangedEventArgs e)
       {
            SetChildNodeCheckedState(e.Node);
       }

       /// <summary>
       /// Recurses depth-first, copying the parent's IsChecked to every descendant.
       /// </summary>
       private void SetChildNodeCheckedState(TreeNode ParentNode)
       {
            List<TreeNode> childNodes = ParentNode.ChildNodes;
            foreach (var item in childNodes)
            {
                item.IsChecked = ParentNode.IsChecked;
                if (item.ChildNodes.Count > 0)
                    SetChildNodeCheckedState(item);
            }
       }

		#region 自定义实现
		
		public SetShortcutMenuAction(SetShortcutMenuForm form) : base(form)
		{

		}
		public SetShortcutMenuAction()
		{

		}		
		
		protected override SetShortcutMenuForm CreateForm()
		{
			return GamlReader.LoadForm<SetShortcutMenuForm>("ShortcutMenu/SetShortcutMenu.gaml");
		}		
		#endregion
	}
}
