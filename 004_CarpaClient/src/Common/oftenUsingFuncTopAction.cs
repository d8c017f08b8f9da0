/*
 * Edits a user's list of frequently used menu entries. Menus checked in a tree are gathered in a
 * pending dictionary keyed by MenuId, then added to the gridData list of chosen functions, where
 * rows can be removed or moved up and down. The pending dictionary and the cap itemCount, set to
 * 10 in Initialize, are shared by the tree, add and move handlers. Checking a parent node is
 * undone and clears its descendants from the dictionary; a leaf is refused at the cap or when a
 * menu with the same Caption and Name is already pending. Submitting, or closing with changes and
 * confirming, saves through Service.Addmenu with the page's type and sets ReturnData before
 * closing with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Start;
using CommonAttribute;

namespace CarpaClient.Common
{
    [ExtendMap]
    public class oftenUsingFuncTopAction : PageAction<oftenUsingFuncTopForm, CarpaServer.Common.Proxy.oftenUsingFuncTopServiceProxy>
    {
        /// <summary>
        /// Starts at 0 and holds 10 only after Initialize; the tree, add and down-move checks all
        /// compare against it.
        /// </summary>
        private int itemCount = 0;
        /// <summary>
        /// Pending picks from the tree, keyed by MenuId, each value being the tree row object
        /// itself; it is replaced with an empty object after a successful submit.
        /// </summary>
        private IHashObject list = new HashObject();

        #region UI事件
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            itemCount = 10;
            Form.Title = "常用功能设置";
            Form.NoticesSet.Text = "注：最多可以设置10个常用功能！";
        }

        /// <summary>
        /// 节点勾选改变事件
        /// </summary>
        public void DoNodeChanged(object sender, TreeNodeIsCheckedChangedEventArgs e)
        {
            TreeNode node = e.Node;
            // A node with children can't be picked: its check is reverted and every descendant's
            // entry is dropped from the pending list.
            if (node.ChildNodes.Count > 0)
            {
                node.IsChecked = false;
                ClearListValue(node);
                return;
            }
            IHashObject tdRow = (IHashObject)node.Data;
            // The check state is read from the row data through the tree's IsCheckedField, not
            // from the node.
            bool isChecked = (bool)tdRow[Form.tree.IsCheckedField];
            string key = Convert.ToString(tdRow["MenuId"]);
            string menuname = Convert.ToString(tdRow["Caption"]);
            string limitname = Convert.ToString(tdRow["Name"]);
            if (!isChecked)
            {
                list.Remove(key);
                return;
            }
            // Duplicates are found by Caption plus Name across all pending rows, so the same menu
            // under another MenuId is refused.
            if (checkIsExist(menuname, limitname))
            {
                node.IsChecked = false;
                UIUtils.CheckError(true, "当前菜单已经在其他栏目被选中！");
                return;
            }
            // With 10 already pending, an 11th check is reverted and the limit message is passed
            // to CheckError with a true condition.
            if (list.Count >= itemCount) node.IsChecked = false;
            UIUtils.CheckError(list.Count >= itemCount, string.Format("最大只能选择{0}个常用菜单!", itemCount));
            // A key already present is not added a second time.
            if (checkIsExist(key) == false) list.Add(key, tdRow);
        }

        /// <summary>
        /// Walks the subtree depth-first and removes each descendant's MenuId from the pending
        /// list, so a rejected parent leaves none of its leaves pending.
        /// </summary>
        private void ClearListValue(TreeNode td)
        {
            if (td.ChildNodes.Count <= 0) return;
            for (int i = 0; i < td.ChildNodes.Count; i++)
            {
                if (list.Count < 0) return;
                IHashObject tdRow = (IHashObject)td.ChildNodes[i].Data;
                if (list.ContainsKey(Convert.ToString(tdRow["MenuId"])))
                    list.Remove(Convert.ToString(tdRow["MenuId"]));
                if (td.ChildNodes[i].ChildNodes.Count > 0) ClearListValue(td.ChildNodes[i]);
            }
        }

        private bool checkIsExist(string key)
        {
            foreach (var keyValue in list)
            {
                if (keyValue.Key == key)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Matches a pending row whose Caption and Name both equal the given values; MenuId is not
        /// compared.
        /// </summary>
        private bool checkIsExist(string name, string limit)
        {
            foreach (var keyValue in list)
            {
                string menuname = (keyValue.Value as IHashObject).GetValue<string>("Caption");
                string limitname = (keyValue.Value as IHashObject).GetValue<string>("Name");
                if (name == menuname && limitname == limit) return true;
            }
            return false;
        }

        /// <summary>
        /// 删除 手动移除当前选择 并刷新
        /// </summary>
        public void DoRemoveMenu(object sender, EventArgs e)
        {
            // This local list shadows the pending field and holds only the rows selected in the
            // grid.
            IList list = Form.gridData.SelectedItems;
            if (list == null || list.Count <= 0) return;
            // A SaveData snapshot of the grid rows; the selected rows are removed from it and the
            // snapshot is rebound as the grid's source.
            IList oldValue = Form.gridData.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                oldValue.Remove(list[i]);
            }
            Form.gridData.DataSource = oldValue;
        }

        /// <summary>
        /// 添加 手动添加当前选择 并刷新
        /// </summary>
        public void DoAddMenu(object sender, EventArgs e)
        {
            IList oldValue = Form.gridData.SaveData();
            if (list.Count <= 0) return;
            IList newValue = new ArrayList();
            foreach (var keyValue in list)
            {
                IHashObject hash = keyValue.Value as IHashObject;
                // hash and o refer to the same object, so each pending tree row gets menuname,
                // menuid, limitname and selected fields that match the grid's columns.
                IHashObject o = keyValue.Value as IHashObject;
                o["menuname"] = hash["Caption"];
                o["menuid"] = hash["MenuId"];
                o["limitname"] = hash["Name"];
                o["selected"] = false;
                newValue.Add(o);
            }
            // The merge keeps every existing grid row first, then appends the new rows that are
            // not already present.
            IList savelist = CombineList(oldValue, newValue);
            // With 7 rows already chosen and 5 new distinct picks, the merged list has 12, which
            // is over 10, and the message reports 7 chosen and 3 remaining.
            UIUtils.CheckError(savelist.Count > itemCount, string.Format("您已经在【已选功能】中设置了{0}个菜单，目前只能再选择{1}个常用菜单!", oldValue.Count, itemCount - oldValue.Count));
            Form.gridData.DataSource = savelist;
        }

        private IList CombineList(IList oldlist, IList newlist)
        {
            IList savelist = new ArrayList();

            // Existing rows are indexed by the string "menuname,limitname"; a new row with the
            // same pair is skipped, so adding a menu twice leaves one row.
            string[] arr = new string[oldlist.Count];
            for (int s = 0; s < oldlist.Count; s++)
            {
                string menuname = (oldlist[s] as IHashObject).GetValue<string>("menuname");
                string limitname = (oldlist[s] as IHashObject).GetValue<string>("limitname");
                arr[s] = menuname + "," + limitname;
                savelist.Add(oldlist[s] as IHashObject);
            }
            for (int i = 0; i < newlist.Count; i++)
            {
                string menuname = (newlist[i] as IHashObject).GetValue<string>("menuname");
                string limitname = (newlist[i] as IHashObject).GetValue<string>("limitname");
                if (Array.IndexOf(arr, menuname + "," + limitname) < 0) savelist.Add(newlist[i] as IHashObject);
            }
            return savelist;
        }

        private void ClearListChecked(TreeNodeCollection tdc)
        {
            // Unchecks only the nodes in the given collection, not their children.
            for (int i = 0; i < tdc.Count; i++)
            {
                tdc[i].IsChecked = false;
            }
        }
        /// <summary>
        /// 提交
        /// </summary>
        public void DoBtnClick(object sender, EventArgs e)
        {
            IList data = Form.gridData.DataSource;
            // The type page parameter defaults to 0. When the service answers, the grid shows the
            // returned rows, pending picks are dropped, ReturnData takes the grid rows, top-level
            // tree checks are cleared, and the form reports OK and closes.
            Service.Addmenu(data, this.PageParams.GetValue<int>("type", 0), result =>
            {
                Form.gridData.DataSource = result;
                list = new HashObject();
                ReturnData = Form.gridData.SaveData();
                ClearListChecked(Form.tree.ChildNodes);
                Form.DoOk();
                Form.Close();
            });
        }
        /// <summary>
        /// Within this class it is set only after a successful save, so it stays null if the form
        /// closes without saving.
        /// </summary>
        public IList ReturnData { get; set; }
        /// <summary>
        /// 关闭
        /// </summary>
        public void DoCloseClick(object sender, EventArgs e)
        {
            // Changes are found by comparing the comma-joined menuid sequences of the data in
            // sourceData and of the current grid, so reordering counts as a change: "3,5" differs
            // from "5,3".
            IList oldData = Form.sourceData.Value as IList;
            IList newData = Form.gridData.SaveData();
            string oldstr = "", newstr = "";
            for (int i = 0; i < oldData.Count; i++)
            {
                oldstr += (oldData[i] as IHashObject).GetValue<string>("menuid");
                if (i < oldData.Count - 1) oldstr += ",";
            }
            for (int i = 0; i < newData.Count; i++)
            {
                newstr += (newData[i] as IHashObject).GetValue<string>("menuid");
                if (i < newData.Count - 1) newstr += ",";
            }
            // With equal strings IsSaveData returns at once and the form closes here; otherwise
            // closing is left to the confirm callback.
            IsSaveData(oldstr == newstr, newData);
            if (oldstr == newstr) Form.Close();
        }

        private void IsSaveData(bool isMsgBox, IList newData)
        {
            if (isMsgBox) return;
            // Yes saves newData, the grid snapshot taken when closing, then sets ReturnData and
            // closes with OK; No closes without saving.
            MessageBox.Confirm("是否需要保存当前设置?", re =>
            {
                if (re)
                {
                    Service.Addmenu(newData, this.PageParams.GetValue<int>("type", 0), result =>
                    {
                        this.ReturnData = this.Form.gridData.SaveData();
                        this.Form.DoOk();
                        Form.Close();
                    });
                    return;
                }
                else
                {
                    this.Form.Close();
                }
            });
        }

        /// <summary>
        /// 上下
        /// </summary>
        public void DoMoveMenu(object sender, EventArgs e)
        {
            // The clicked button's Tag picks the direction: "up" in any letter case moves the row
            // up, and any other value moves it down.
            if ((((ImageButton)sender).Tag).ToString().ToLower() == "up") UpMenu();
            else DownMenu();
        }


        #region Up/Down

        private void UpMenu()
        {
            int currentIndex = Form.gridData.SelectedRowIndex;
            // Row 0 has no row above it, so nothing moves.
            if (currentIndex - 1 < 0) return;
            IHashObject upRow = Form.gridData.GetRowData(currentIndex - 1);
            IHashObject currentRow = Form.gridData.GetRowData(currentIndex);
            // The rows swap by writing each row's data into the other's index, then the selection
            // follows the moved row, so a selected row 3 becomes row 2.
            Form.gridData.ModifyRowData(currentIndex, upRow, true);
            Form.gridData.ModifyRowData(currentIndex - 1, currentRow, true);
            //选中修改后的行
            Form.gridData.SelectedRowIndex = currentIndex - 1;
        }

        private void DownMenu()
        {
            int currentIndex = Form.gridData.SelectedRowIndex;
            // Stops at the last grid row and at index itemCount minus 1; with the cap of 10, the
            // row at index 9 can't move down.
            if (currentIndex + 1 >= itemCount || currentIndex + 1 >= Form.gridData.RecordCount) return;
            IHashObject downRow = Form.gridData.GetRowData(currentIndex + 1); //下一行数据
            IHashObject currentRow = Form.gridData.GetRowData(currentIndex); //当前数据
            Form.gridData.ModifyRowData(currentIndex, downRow, true);
            Form.gridData.ModifyRowData(currentIndex + 1, currentRow, true);
            //选中修改后的行
            Form.gridData.SelectedRowIndex = currentIndex + 1;
        }
        #endregion

        #endregion


        #region 构造、创建

        public oftenUsingFuncTopAction(oftenUsingFuncTopForm form)
            : base(form)
        {
        }

        public oftenUsingFuncTopAction()
        {
        }

        protected override oftenUsingFuncTopForm CreateForm()
        {
            return GamlReader.LoadForm<oftenUsingFuncTopForm>("Common/oftenUsingFuncTop.gaml");
        }
        #endregion

    }
}
