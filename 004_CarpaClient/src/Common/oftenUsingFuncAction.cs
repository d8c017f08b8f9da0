/*
 * Lets the user pick up to ten favourite menus from a checkable tree and arrange them in a grid.
 * Checking leaf nodes collects their data in the list field, keyed by MenuId. DoAddMenu copies
 * those entries into the grid without duplicates, and the remove and move handlers edit the grid
 * in place. Saving sends the grid rows through Service.Addmenu; its callback publishes the saved
 * rows in ReturnData, resets the list and closes the form. Closing compares menu ids with the
 * form's source data and asks whether to save only when they differ.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using System.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 用来模块扩展的适配器类
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class oftenUsingFuncAction : PageAction<oftenUsingFuncForm, oftenUsingFuncServiceProxy>
    {       
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Holds the checked leaf menus, keyed by the MenuId text, with the node's data object as
        /// the value. It survives across checks until a save replaces it.
        /// </summary>
        Carpa.Collections.IHashObject list = new HashObject();
        /// <summary>
        /// A parent node can't stay checked: checking one unchecks it and drops all its descendants
        /// from the list. For a leaf, the checked flag is read from the node data through the
        /// tree's IsCheckedField.
        /// </summary>
        public void DoNodeChanged(object sender, TreeNodeIsCheckedChangedEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.ChildNodes.Count > 0)
            {
                node.IsChecked = false;
                ClearListValue(node);
            }
            else
            {
                HashObject hash = node.Data as HashObject;
                var ischecked = (bool)hash[Form.tree.IsCheckedField];
                string id = Convert.ToString(hash["MenuId"]);
                string caption = Convert.ToString(hash["Caption"]);
                string limitname = Convert.ToString(hash["Name"]);
                if (ischecked == false)
                {
                    list.Remove(id);
                }
                else
                {
                    // Any held entry with the same Caption and Name counts as a duplicate, so the
                    // node is unchecked and an error is shown.
                    if (checkIsExist(caption, limitname))
                    {
                        node.IsChecked = false;
                        UIUtils.CheckError(true, "当前菜单已经在其他栏目被选中！");
                    }
                    else
                    {
                        // With ten entries already held, the node is unchecked before the limit
                        // error is shown. The key check before Add keeps one entry per MenuId.
                        if (list.Count >= 10)
                            node.IsChecked = false;
                        UIUtils.CheckError(list.Count >= 10, "最大只能选择10个常用菜单!");
                        if (!checkIsExist(id))
                            list.Add(id, hash);
                    }
                }
            }
        }

        /// <summary>
        /// Walks every level below td and removes each descendant's MenuId from the list; ids that
        /// aren't held are skipped.
        /// </summary>
        private void ClearListValue(TreeNode td)
        {
            if (td.ChildNodes.Count > 0)
            {
                for (int i = 0; i < td.ChildNodes.Count; i++)
                {
                    IHashObject hash = (IHashObject)td.ChildNodes[i].Data;
                    if (list.ContainsKey(Convert.ToString(hash["MenuId"])))
                        list.Remove(Convert.ToString(hash["MenuId"]));

                    if (td.ChildNodes[i].ChildNodes.Count > 0)
                        ClearListValue(td.ChildNodes[i]);
                }
            }
        }

        private bool checkIsExist(string key)
        {
            foreach (var item in list)
            {
                if (item.Key == key)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when a held entry has both this Caption and this Name; a match on only one of them
        /// doesn't count.
        /// </summary>
        private bool checkIsExist(string name,string limit)
        {
            foreach (var item in list)
            {
                var itemname = (item.Value as IHashObject).GetValue<string>("Caption");
                var itemlimitname = (item.Value as IHashObject).GetValue<string>("Name");
                if(name == itemname && itemlimitname == limit)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Removes the selected rows from the copy returned by SaveData and rebinds the grid to it;
        /// the selection count is read once, before the loop.
        /// </summary>
        public void DoRemoveMenu(object sender, EventArgs e)
        {
            var selectItem = Form.gridData.SelectedItems;
            if (selectItem != null && selectItem.Count > 0)
            {
                var listData = Form.gridData.SaveData();
                var len = selectItem.Count;
                for (var i = 0; i < len; i++)
                {
                    listData.Remove(selectItem[i]);
                }
                Form.gridData.DataSource = listData;
            }
        }

        public void DoAddMenu(object sender, EventArgs e)
        {
            var dataList = Form.gridData.SaveData();
            if (list.Count > 0)
            {
                var newList = new ArrayList();
                foreach (var keyValue in list)
                {
                    // Both variables refer to the same held entry, so menuname, menuid and
                    // limitname are written onto the tree node's own data, and selected starts as
                    // false.
                    var ojb = keyValue.Value as HashObject;
                    var newObj = keyValue.Value as HashObject;
                    newObj["menuname"] = ojb["Caption"];
                    newObj["menuid"] = ojb["MenuId"];
                    newObj["limitname"] = ojb["Name"];
                    newObj["selected"] = false;
                    newList.Add(newObj);
                }
                 var addList = CombineList(dataList, newList);
                // The limit applies to the merged list. For example, with 7 rows already in the
                // grid and 12 after merging, the message reports 7 set and 3 more allowed.
                UIUtils.CheckError(addList.Count > 10, string.Format("您已经在【已选功能】中设置了{0}个菜单，目前只能再选择{1}个常用菜单!",dataList.Count,10-dataList.Count));
                Form.gridData.DataSource = addList;
            }
        }

        /// <summary>
        /// Keeps every old row in order and appends a new row only when its "menuname,limitname"
        /// text matches no old row. For example, old A,x plus new A,x and B,y gives A,x followed by
        /// B,y.
        /// </summary>
        private IList CombineList(IList oldlist, IList newlist)
        {
            IList resultList = new ArrayList();
            string[] notSameList = new string[oldlist.Count];
            //获取旧的列表值
            for (int i = 0; i < oldlist.Count; i++)
            {
                var _caption = (oldlist[i] as IHashObject).GetValue<string>("menuname");
                var _limitname = (oldlist[i] as IHashObject).GetValue<string>("limitname");
                
                notSameList[i] = _caption + "," + _limitname;
                resultList.Add((oldlist[i] as IHashObject));
            }
            //获取新的列表值
            for (int j = 0; j < newlist.Count; j++)
            {
                var _caption = (newlist[j] as IHashObject).GetValue<string>("menuname");
                var _limitname = (newlist[j] as IHashObject).GetValue<string>("limitname");
                var currentValue = _caption + "," + _limitname;

                var result = Array.IndexOf(notSameList, currentValue);
                if (result < 0) //如果添加项目不存在则加入列表
                    resultList.Add((newlist[j] as IHashObject));
            }
            return resultList;
        }

        /// <summary>
        /// Unchecks only the nodes in tdc itself; their children keep their state.
        /// </summary>
        private void ClearListChecked(TreeNodeCollection tdc)
        {
            for(int i=0; i < tdc.Count;i++)
            {
                tdc[i].IsChecked = false;
            }
        }
        /// <summary>
        /// The callback runs after the server call returns. ReturnData is read after the grid is
        /// rebound to the server's result, and the list is replaced so later checks start empty.
        /// </summary>
        public void DoBtnClick(object sender, EventArgs e)
        {
            var arrayData = Form.gridData.SaveData();

            Service.Addmenu(arrayData, delegate(IList result)
            {
                Form.gridData.DataSource = result;
                list = new HashObject();
                ReturnData = Form.gridData.SaveData();
                ClearListChecked(Form.tree.ChildNodes);
                Form.DoOk();
                Form.Close();//保存完成后关闭界面
            });
        }
        IList returnData;
        public IList ReturnData
        {
            get { return returnData; }
            set { returnData = value; }
        }

        /// <summary>
        /// Builds comma-joined menuid strings, in row order, from the original source data and from
        /// the current grid. Order matters, so ids 1,2 becoming 2,1 give "1,2" against "2,1" and
        /// count as a change. Equal strings close the form at once; different ones lead to the save
        /// prompt.
        /// </summary>
        public void DoCloseClick(object sender, EventArgs e)
        {
            var oldData = Form.sourceData.Value as IList;
            var newData = Form.gridData.SaveData();
            var sourceText = "";
            for (var i = 0; i < oldData.Count; i++)
            {
                sourceText += (oldData[i] as HashObject).GetValue<string>("menuid");
                if (i < oldData.Count - 1)
                    sourceText += ",";
            }
            var newText = "";
            for (var j = 0; j < newData.Count; j++)
            {
                newText += (newData[j] as HashObject).GetValue<string>("menuid");
                if (j < newData.Count - 1)
                    newText += ",";
            }

            IsSaveData(sourceText == newText,newData);
            
            if(sourceText == newText)
                Form.Close();
        }

        /// <summary>
        /// A true isMsgBox means nothing changed, so no prompt is shown. Confirming saves newData
        /// and closes once the server replies; declining closes without saving.
        /// </summary>
        private void IsSaveData(bool isMsgBox,IList newData)
        {
            if (isMsgBox)
                return;
            MessageBox.Confirm("是否需要保存当前设置?", (re) =>
            {
                if (re)
                {
                    Service.Addmenu(newData, delegate(IList result)
                    {
                        ReturnData = Form.gridData.SaveData();
                        Form.DoOk();
                        Form.Close();//保存完成后关闭界面
                    });
                }
                else
                {
                    Form.Close();
                }
            });
        }

        /// <summary>
        /// The button's Tag text, compared case-insensitively with "up", picks the direction; any
        /// other tag moves the row down.
        /// </summary>
        public void DoMoveMenu(object sender, EventArgs e)
        {
            if(((ImageButton)sender).Tag.ToString().ToLower() == "up")
                UpMenu();
            else
                DownMenu();
        }

        /// <summary>
        /// Swaps the selected row with the one above it and moves the selection along; the first
        /// row can't move up.
        /// </summary>
        private void UpMenu()
        {
            var position = Form.gridData.SelectedRowIndex;
            if (position - 1 < 0)
                return;
            IHashObject move = Form.gridData.GetRowData(position - 1);
            IHashObject moved = Form.gridData.GetRowData(position);
            Form.gridData.ModifyRowData(position, move,true);
            Form.gridData.ModifyRowData(position - 1, moved,true);
            Form.gridData.SelectedRowIndex = position - 1;
        }

        private void DownMenu()
        {
            var position = Form.gridData.SelectedRowIndex;
            // The last row can't move down, and neither can a row whose next index would reach 10;
            // for example, position 9 stops because 10 >= 10.
            if (position+1 >= 10 || position + 1 >= Form.gridData.RecordCount)
                return;
            IHashObject move = Form.gridData.GetRowData(position + 1);
            IHashObject moved = Form.gridData.GetRowData(position);
            Form.gridData.ModifyRowData(position, move,true);
            Form.gridData.ModifyRowData(position + 1, moved,true);
            Form.gridData.SelectedRowIndex = position + 1;
        }
            
        public oftenUsingFuncAction(oftenUsingFuncForm form)
            : base(form)
        { }
        public oftenUsingFuncAction()
            : base()
        { }

        protected override oftenUsingFuncForm CreateForm()
        {
            return GamlReader.LoadForm<oftenUsingFuncForm>("Common/oftenUsingFunc.gaml");
        }
    }
}
