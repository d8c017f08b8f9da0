/*
 * Drives a page that lists hierarchical accounting subjects in a checkbox grid and saves a
 * per-operator subject selection, identified by PageParams["etypeid"], through the service proxy.
 * Initialize adjusts buttons and labels and hooks the select-all events. Tree or dropdown changes
 * call RefreshGrid, which loads rows from Service.GetGridData. Checkbox changes cascade through
 * SelectRelatedAtypeRows, which keeps the "selected" and "flag" fields of ancestors and
 * descendants in step. doOk reduces the grid to a change list with CheckedChanged before calling
 * Service.SaveAccount, and the shared isRefresh field records a successful save so doclose can
 * raise the form's Ok.
 */
#region << 命名空间 >>
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using CarpaClient.Plug;

using CarpaServer.Base.Proxy;
#endregion

namespace CarpaClient.Base
{
    /// <summary>
    /// 科目明细账表编辑
    /// </summary>
    public class AC_AccountMultiLevelEditAction : PageAction<AC_AccountMultiLevelEditForm, AC_AccountMultiLevelEditServiceProxy>
    {
        #region << 组件 >>
        /// <summary>
        /// Becomes true only after a successful SaveAccount in doOk or OnHaveAll and is never
        /// reset; doclose reads it to decide whether to call Form.DoOk.
        /// </summary>
        private bool isRefresh = false;

        public AC_AccountMultiLevelEditAction(AC_AccountMultiLevelEditForm form)
            : base(form)
        {
        }

        public AC_AccountMultiLevelEditAction()
        {
        }

        protected override AC_AccountMultiLevelEditForm CreateForm()
        {
            // Builds the form from the GAML layout at this relative path.
            return GamlReader.LoadForm<AC_AccountMultiLevelEditForm>("Base/AC_AccountMultiLevelEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Only for user ID 00001 does the server-context value "SaveVisible", converted to
            // bool, decide whether btnHaveAll shows; other users keep the layout's default.
            if (UserInfo.UserID=="00001")
                Form.btnHaveAll.IsVisible = Convert.ToBoolean(((GamlContext)ServerContext)["SaveVisible"]); //只有用户是00001时需要判断是否设置会计科目权限赋予当前权限授予此功能
            // Users other than 00001 who lack the LIMIT_BASE_ACCOUNTCATEGORYLIMIT_SET limit get
            // btnatypesave disabled, so doAtypeSave cannot be started from that button.
            if (UserInfo.UserID != "00001" && !Limit.LIMIT_BASE_ACCOUNTCATEGORYLIMIT_SET)
                Form.btnatypesave.IsEnabled = false; //判断权限


            // The before-handler detaches OnAtypeCheckBoxChanged from this column and the
            // after-handler reattaches it, so a select-all does not run the per-row cascade once
            // for every row.
            MultiSelectColumn msc = Form.grid.FindColumn("selected") as MultiSelectColumn;
            msc.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(msc_BeforeToggleSelectAll);
            msc.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(msc_AfterToggleSelectAll);

            // Label and button texts depend on SysData.IfSType, and lab2 is shown only in that
            // mode.
            Form.lab1.Text = SysData.IfSType ? "说明: 1.初次使用此功能授权，仅保留首次授权分支机构的科目权限！" : "说明: 1.初次使用此功能授权，仅保留首次授权的科目权限！";
            Form.lab2.IsVisible = SysData.IfSType;
            Form.btnHaveAll.Text = SysData.IfSType ? "拥有该机构下所有科目权限" : "拥有所有科目权限";
        }

        /// <summary>
        /// 在全选之前，由于全选和选择会触发同样的事件，需要阻止选定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void msc_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(OnAtypeCheckBoxChanged);
        }

        /// <summary>
        /// 在全选时，如果选择的是选定时，就直接将所有的记录都默认为选定，否则默认为没选定
        /// 在全选结束后，还原选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void msc_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            // A non-empty SelectedItems after the toggle is taken as "all checked", so every row's
            // flag is set true; otherwise every flag is cleared.
            if (Form.grid.SelectedItems.Count > 0)
            {
                foreach (object var in Form.grid.DataSource)
                {
                    IHashObject rowData = (IHashObject)var;
                    rowData["flag"] = true;
                }
            }
            else
            {
                foreach (object var in Form.grid.DataSource)
                {
                    IHashObject rowData = (IHashObject)var;
                    rowData["flag"] = false;
                }
            }
            (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(OnAtypeCheckBoxChanged);
        }
        #endregion

        #region << 事件处理 >>
        /// <summary>
        /// 根据选项查看类别，刷新菜单
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据变化时触发该事件</param>
        internal void doshowaccount(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// 根据下拉框变化刷新菜单并查看类别
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据变化时触发该事件</param>
        internal void dostypeChange(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// 刷新菜单
        /// </summary>
        private void RefreshGrid()
        {
            // Guard: in "add" mode with IfSType both a tree node and a dropdown value are
            // required, otherwise only a tree node; on failure the grid keeps its old rows.
            if (PageParams["title"].ToString() == "add")
            {
                if (SysData.IfSType)
                {
                    if (Form.tree1.SelectedNode == null || Form.stypeseleced.Value == null) return;
                }
                else
                {
                    if (Form.tree1.SelectedNode == null) return;
                }
            }
            else
            {
                if (Form.tree1.SelectedNode == null) return;
            }
            IHashObject ihask = new HashObject();
            IHashObject ia = (IHashObject)Form.tree1.SelectedNode.Data;
            // Outside IfSType the branch ID is fixed to "00001"; the empty-string fallback is not
            // reached in add mode because the guard above already returned.
            string stypeid = SysData.IfSType ? (Form.stypeseleced.Value == null ? "" : Form.stypeseleced.Value.ToString()) : "00001";
            // In add mode the branch comes from the dropdown, in edit mode from the selected tree
            // node's data.
            ihask["stypeid"] = PageParams["title"].ToString() == "add" ? stypeid : ia["stypeid"].ToString();
            // Edit mode drops the last character of the node's typeid, e.g. "00001000021" is sent
            // as "0000100002".
            ihask["typeid"] = PageParams["title"].ToString() == "add" ? ia["typeid"] : ia["typeid"].ToString().Substring(0, ia["typeid"].ToString().Length - 1);
                //上级科目多传一位   新增上级科目多传一位
            if (PageParams["title"].ToString() != "add" && ia["sparid"].ToString() == "F")
            {
                // An edit-mode node whose sparid is "F" sends typeid "00000" instead of the
                // trimmed code.
                ihask["typeid"] = "00000";
            }
                //根据科目标识查询条件判断是否是科目标识对应的会计科目1啥都不是0
            ihask["etypeid"] = PageParams["etypeid"];
                //新增0编辑1
            ihask["type"] = PageParams["title"].ToString() == "add" ? 0 : 1; 
            // The request carries stypeid, typeid, etypeid and type (0 for add, 1 for edit); the
            // callback replaces the grid contents with the returned list.
            Service.GetGridData(ihask,
            (IList list) =>
            {
                Form.grid.Refresh(list);
                if (PageParams["title"].ToString() == "add")
                {
                        //足首用户进来直接返回，不足直接返回，或者是为集团机构用户不判断直接返回
                    if (UserInfo.UserID == "00001") return;
                    // Adjustment is skipped for user 00001 and when the first returned row has
                    // allqx equal to 1; an empty list also passes straight through the loop.
                    if (list.Count > 0 && Convert.ToInt32(((IHashObject)list[0])["allqx"]) == 1) return;
                    //默认勾选父节点
                    foreach (IHashObject tempRow in list)
                    {
                        if (Convert.ToInt32(tempRow["soncount"]) > 0)
                        {
                            // Each row's own "rowid" value is used as its grid index, and only
                            // parent rows (soncount > 0) are enabled or disabled according to
                            // their parflag.
                            Form.grid.SetRowEnabled(Convert.ToInt32(tempRow["rowid"]),
                            Convert.ToBoolean(tempRow["parflag"]));
            }
                    }
                }
            });
        }

        /// <summary>
        /// 获取父级科目的在grid中的位置
        /// </summary>
        /// <param name="list">grid中的内容</param>
        /// <param name="parid">父级科目</param>
        /// <returns>父级科目的序号</returns>
        private int GetParidRowid(IList list, string parid)
        {
            // Linear search for the row whose typeid equals parid.
            foreach (IHashObject id in list)
            {
                if (id["typeid"].ToString() == parid)
                {
                    // A level-"2" row ends the recursion: its rowid is returned when parflag is 0,
                    // else -1.
                    if (id["leveal"].ToString() == "2")
                    {
                        return Convert.ToInt32(id["parflag"]) == 0 ? Convert.ToInt32(id["rowid"]) : -1;
                    }
                    else
                    {
                        // A deeper row with parflag 0 returns its own rowid only if its parent
                        // chain also resolves; e.g. a level-3 row whose level-2 parent has parflag
                        // 1 yields -1.
                        if (Convert.ToInt32(id["parflag"]) == 0)//未授权
                        {
                            return GetParidRowid(list, id["parid"].ToString()) != -1 ? Convert.ToInt32(id["rowid"]) : -1;
                        }
                        else//已授权
                        {
                            return -1;
                        }
                    }
                }
            }
            // No row with that typeid gives -1.
            return -1;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据变化时触发该事件</param>
        internal void doOk(object sender, EventArgs e)
        {
            // Besides the selection checks, saving is refused when the grid has no rows.
            if (SysData.IfSType)
            {
                if (Form.tree1.SelectedNode == null || Form.stypeseleced.Value == null) return;
                else if (Form.grid.DataSource.Count == 0) return;
            }
            else
            {
                if (Form.tree1.SelectedNode == null || Form.grid.DataSource.Count == 0) return;
            }
            string stypeid = SysData.IfSType ? (Form.stypeseleced.Value == null ? "" : Form.stypeseleced.Value.ToString()) : "00001";

            // On confirmation the change list is computed at that moment, so checkbox edits made
            // while the prompt is open are included.
            MessageBox.Confirm("确定保存？", delegate(bool cresult)
            {
            if (cresult)
            {
                IHashObject tree = (IHashObject)Form.tree1.SelectedNode.Data;
                IList list = CheckedChanged();

                Service.SaveAccount(tree["typeid"].ToString(), stypeid, PageParams["etypeid"].ToString(), list,
                    delegate(bool result)
                    {
                        if (result)
                        {
                        MessageBox.Show("操作已完成！");
                        isRefresh = true;
                    }
                    // The grid reloads whether or not the save succeeded, but isRefresh is set
                    // only on success.
                    RefreshGrid();
                    });
            }
            });
        }

        /// <summary>
        /// 获取选择科目
        /// </summary>
        /// <param name="list">List集合</param>
        /// <returns>IList集合</returns>
        private IList GetAccountFlag(IList list)
        {
            // h maps "typeid+level" of flagged and selected parent rows to their typeid; the leaf
            // test below finds a parent's entry only if that parent came earlier in the list.
            IList l = new ArrayList();
            IHashObject h = new HashObject();
            foreach (IHashObject id in list)
            {
                // Only rows with flag true are considered; parent rows are always added.
                if (id.GetValue<bool>("flag", false) == true)
                {
                    if (id.GetValue<int>("soncount", 0) > 0)
                    {
                        if (id.GetValue<bool>("selected", false))
                            h[id["typeid"] + "+" + id["leveal"].ToString()] = id["typeid"];
                        l.Add(id);
                    }
                    else
                    {
                        // A leaf is skipped when its typeid starts with the code stored for key
                        // "parid+(level-1)"; e.g. with parent "0000100002" at level 2 stored, leaf
                        // "000010000200003" at level 3 is omitted. A missing key falls back to
                        // "-1", so the leaf is added unless its typeid begins with "-1".
                        string temp = id["parid"] + "+" + (Convert.ToInt32(id["leveal"]) - 1).ToString();
                        temp = h.ContainsKey(temp) ? h[temp].ToString() : "-1";
                        if(!id["typeid"].ToString().StartsWith(temp))
                        l.Add(id);
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// 授予所有权限范围
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据变化时触发该事件</param>
        internal void OnHaveAll(object sender, EventArgs e)
        {
            // Same selection checks as doOk, but an empty grid is allowed.
            if (SysData.IfSType)
            {
                if (Form.tree1.SelectedNode == null || Form.stypeseleced.Value == null) return;
            }
            else
            {
                if (Form.tree1.SelectedNode == null) return;
            }
            string stypeid = SysData.IfSType ? (Form.stypeseleced.Value == null ? "" : Form.stypeseleced.Value.ToString()) : "00001";

            MessageBox.Confirm(string.Format("确定授予操作员【{0}】各类会计科目所有权限范围？", PageParams["efullname"]), delegate(bool cresult)
            {
            if (cresult)
            {
                // An empty typeid and an empty list are what set this call apart from the save in
                // doOk.
                Service.SaveAccount("", stypeid, PageParams["etypeid"].ToString(), new ArrayList(),
                    delegate(bool result)
                    {
                        if (result)
                        {
                        MessageBox.Show("操作已完成！");
                        isRefresh = true;
                        }
                        RefreshGrid();
                    });
                }
            });
        }

        /// <summary>
        /// 改变会计科目时所有户节点的选择情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnAtypeCheckBoxChanged(object sender, ColumnChangeEventArgs e)
        {
            // The grid's selected row is treated as the row whose checkbox just changed, and its
            // new "selected" value drives the cascade.
            IHashObject info = Form.grid.SelectedRowData;
            string typeid = info.GetValue<string>("typeid");
            string parid = info.GetValue<string>("parid");
            bool selected = info.GetValue<bool>("selected", false);

            // 修改相关科目关系
            SelectRelatedAtypeRows(typeid, parid, selected);
        }

        /// <summary>
        /// 获取修改的内容
        /// </summary>
        /// <returns>IList集合</returns>
        private IList CheckedChanged()
        {
            /*************遍历会计科目表生成树形结构**************/
            List<GridTreeNode> grid = new List<GridTreeNode>();
            // grid holds every row as a node, grid2 the checked ones, and grid3 the change tree
            // built from grid2 plus their ancestors.
            List<GridTreeNode> grid2 = new List<GridTreeNode>();
            List<GridTreeNode> grid3 = new List<GridTreeNode>();
            XWGrid xw = Form.grid;
            GridTreeNode node;
            IHashObject ihask;
            for (int i = 0; i < xw.RowCount; i++)
            {
                ihask = xw.GetRowData(i);
                node = new GridTreeNode
                {
                    TypeID = ihask.GetValue<string>("typeid"),
                    ParID = ihask.GetValue<string>("parid"),
                    SonCount = ihask.GetValue<int>("soncount"),
                    IsChecked = ihask.GetValue<bool>("selected"),
                    RowData = ihask
                };
                grid.Add(node);
                if (node.IsChecked)
                {
                    grid2.Add(node);
                }
            }
            /*************遍历有变化的记录，生成一个可以变化树形结构**************/
            foreach (GridTreeNode child in grid2)
            {
                node = child;
                grid3.Add(node);
                //往上遍历父节点
                GridTreeNode tempNode = GetNode(grid, node.ParID);
                // Walks up by ParID until GetNode finds no parent; each ancestor not yet in grid3
                // is added, and an unchecked one gets Flag so it is sent as selected false.
                while (tempNode != null)
                {
                    if (GetNode(grid3, tempNode.TypeID) == null)
                    {
                        //如果当前父节点不在变化树里并且这个父节点不是选中状态,给他加一个标志
                        if (tempNode.IsChecked == false)
                            tempNode.Flag = true;
                        grid3.Add(tempNode);
                    }
                    tempNode = GetNode(grid, tempNode.ParID);
                }
            }
            /*************根据变化树，修改操作树，将因父节点选中而不用去选中的子节点剔除出有变化的树**************/
            foreach (GridTreeNode child in grid3)
            {
                // childGrid counts every grid3 node whose ParID is this node, whether checked or
                // pulled in as an ancestor.
                node = child;
                //找到当前已经选中的子节点
                List<GridTreeNode> childGrid = GetCheckChild(grid3,node.TypeID);
                //如果所有子节点都选中，可以认为父节点选中已经保存过，下次无需重复保存
                if (node.IsChecked && node.SonCount == childGrid.Count)
            {
                    // When a checked node's children in grid3 number its SonCount, those children
                    // are marked IsRemove and only the parent is sent; e.g. a checked parent with
                    // SonCount 3 and three children present sends one entry.
                    childGrid.ForEach(m => m.IsRemove = true);
                }
            }
            // Each remaining node yields typeid and selected = !Flag, so checked nodes send true
            // and ancestors pulled in unchecked send false.
            IList list = new List<IHashObject>();
            foreach (GridTreeNode child in grid3)
            {
                node = child;
                if (node.IsRemove == false)
                {
                    ihask = new HashObject();
                    ihask["typeid"] = node.RowData["typeid"];
                    ihask["selected"] = !node.Flag;
                    list.Add(ihask);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every node whose ParID equals parid; a node with a null ParID would throw
        /// NullReferenceException here.
        /// </summary>
        private List<GridTreeNode> GetCheckChild(List<GridTreeNode> tree, string parid)
        {
            List<GridTreeNode> list = new List<GridTreeNode>();
            foreach (GridTreeNode node in tree)
            {
                if (node.ParID.Equals(parid))
                {
                    list.Add(node);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first node with this TypeID, or null, which ends the upward walk in
        /// CheckedChanged.
        /// </summary>
        private GridTreeNode GetNode(List<GridTreeNode> tree, string typeid)
        {
            foreach (GridTreeNode node in tree)
            {
                if (node.TypeID.Equals(typeid)) return node;
            }
            return null;
        }

        /// <summary>
        /// 更新和本科目相关的科目选择控件
        /// </summary>
        /// <param name="atypeid">科目编码</param>
        /// <param name="parid">父科目编码</param>
        /// <param name="selected">被选中</param>
        private void SelectRelatedAtypeRows(string atypeid, string parid, bool selected)
        {
            // With an empty atypeid every row's typeid starts with it, so all rows take the
            // descendant branch.
            atypeid = atypeid ?? string.Empty;

            XWGrid xw = Form.grid;
            // Rows are classed by code prefix: the row itself, an ancestor whose typeid prefixes
            // atypeid, or a descendant prefixed by atypeid.
            for (int i = 0; i < xw.RowCount; i++)
            {
                IHashObject rowData = xw.FindRowData(i);

                string typeid = rowData.GetValue<string>("typeid", string.Empty);
                // The own row's flag is set to its selected state as 0 or 1.
                if (typeid.Equals(atypeid))
                {
                    // 更新自身
                    rowData["flag"] = Convert.ToInt32(rowData["selected"]);
                    xw.ModifyRowData(i, rowData);
                }
                else if (atypeid.StartsWith(typeid))
                {
                    // When checking a row under an unchecked ancestor, the ancestor gets flag 1 so
                    // the grid shows it as partly selected.
                    if (selected && !rowData.GetValue<bool>("selected", false))
                    {
                        // 当选定之后，如果父科目没选中，也需要改变父科目的标志，
                        // 因为在保存之后并不能显示父科目是选中的，必须通过flag来观察
                        rowData["flag"] = 1;
                        xw.ModifyRowData(i, rowData);
                    }
                    else
                    {
                        // 当不进行全select操作时，同级节点只有一个未选中，
                        // 父节点应该是没选的
                        for (int j = 0; j < xw.RowCount; j++)
                        {
                            // Otherwise each direct child of that ancestor gets its flag reset to
                            // its own selected state.
                            IHashObject tempRowData = xw.FindRowData(j);
                            if (tempRowData["parid"].ToString() == typeid)
                            {
                                tempRowData["flag"] = Convert.ToInt32(tempRowData["selected"]);

                                xw.ModifyRowData(j, tempRowData);
                            }
                        }
                    }
                }
                else if (typeid.StartsWith(atypeid))
                {
                    // 修改所有子科目
                    rowData["selected"] = Convert.ToInt32(selected);
                    // Descendants take the new selected state and have flag cleared.
                    rowData["flag"] = 0;
                    xw.ModifyRowData(i, rowData);
                }
            }

            // 修改上级
            if (selected)
            {
                // 如果已选定，只关心父科目即可，父科目已经在上面的循环中做了处理
                return;
            }

            // 如果没被选定，修改父科目，遍历父级科目集
            // 父科目从直接上级到根科目，一直往上遍历
            string parentAtypeid = atypeid.Substring(0, atypeid.Length - 5);
            // Codes are assumed to grow by five characters per level; e.g. "000010000200003"
            // checks "0000100002" and stops before the five-character top code. parentStatus lives
            // outside the loop, so upper levels are compared with the first child state found at
            // lower levels.
            bool? parentStatus = null;
            while (parentAtypeid.Length >= 10)
            {
                bool sonSelectedAll = true;

                int index = -1;
                IHashObject parentNode = null;
                // Finds the parent row's index and compares each direct child's selected value
                // with the first one; XOR true means they differ.
                for (int i = 0; i < xw.RowCount; i++)
                {
                    IHashObject rowData = xw.FindRowData(i);

                    string typeid = rowData.GetValue<string>("typeid", string.Empty);
                    string pid = rowData.GetValue<string>("parid", string.Empty);

                    if (typeid.Equals(parentAtypeid))
                    {
                        index = i;
                        parentNode = rowData;
                    }

                    if (pid.Equals(parentAtypeid))
                    {
                        // 获取第一个子级节点状态
                        if (!parentStatus.HasValue)
                        {
                            parentStatus = rowData.GetValue<bool>("selected", false);
                        }
                        else
                        {
                            // 判断当前子节点和上一个子节点是否一样
                            if (rowData.GetValue<bool>("selected", false) ^ parentStatus.Value)
                            {
                                sonSelectedAll = false;

                                // The early break happens only once the parent row is known, so a
                                // parent listed after its children keeps the scan going.
                                if (index >= 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // Nothing changes unless the parent row was found and at least one child state was
                // seen.
                if (index >= 0 && parentNode != null && parentStatus.HasValue)
                {
                    // All children unchecked and the parent flagged: the parent is cleared
                    // entirely.
                    if (sonSelectedAll && !parentStatus.Value && parentNode.GetValue<bool>("flag", false))
                    {
                        parentNode["selected"] = 0;
                        parentNode["flag"] = 0;
                        xw.ModifyRowData(index, parentNode);
                    }
                    else if (!sonSelectedAll && parentNode.GetValue<bool>("flag", false))
                    {
                        // Mixed children with the parent flagged: the parent is unchecked but
                        // keeps its flag.
                        parentNode["selected"] = 0;
                        xw.ModifyRowData(index, parentNode);
                    }
                    else if (sonSelectedAll && parentStatus.Value && !parentNode.GetValue<bool>("flag", false))
                    {
                        // All children checked and the parent unflagged: the parent becomes
                        // selected and flagged.
                        parentNode["selected"] = 1;
                        parentNode["flag"] = 1;
                        xw.ModifyRowData(index, parentNode);
                    }
            }

                // Moves up one level by dropping the last five characters.
                parentAtypeid = parentAtypeid.Substring(0, parentAtypeid.Length - 5);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据变化时触发该事件</param>
        internal void doclose(object sender, EventArgs e)
        {
            // Raises the form's Ok only when a save has succeeded during this page's life.
            if (isRefresh) Form.DoOk();
        }

        /// <summary>
        /// 维护会计科目
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据变化时触发该事件</param>
        internal void doAtypeSave(object sender, EventArgs e)
        {
            // Same selection checks as OnHaveAll; they also keep the dropdown value non-null for
            // IfSType below.
            if (SysData.IfSType)
            {
                if (Form.tree1.SelectedNode == null || Form.stypeseleced.Value == null) return;
            }
            else
            {
                if (Form.tree1.SelectedNode == null) return;
            }
            IHashObject data = new HashObject();
            data["etypeid"] = PageParams["etypeid"];
            data["stypeid"] = SysData.IfSType ? Form.stypeseleced.Value.ToString() : "00001";
            // Opens AC_AccountAtypeEditAction modally with etypeid and stypeid as parameters and
            // attaches an Ok handler to its form that calls RefreshGrid.
            PageAction pg = ObjectFactory.Create<PageAction>(typeof(AC_AccountAtypeEditAction));
            pg.PageParams = data;
            pg.ExecuteModal();
            pg.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                //需要刷新
                RefreshGrid();
            };
        }

        /// <summary>
        /// 修改表格的背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Row colouring is delegated to a new ShowRowRenderingTraveler for each rendered row.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion

        #region << 数据模型 >>
        /// <summary>
        /// Working node for CheckedChanged: Flag marks an unchecked ancestor pulled into the change
        /// tree, IsRemove marks a child covered by its checked parent, and RowData is the grid row
        /// it came from.
        /// </summary>
        private class GridTreeNode
        {
            public string TypeID { get; set; }
            public string ParID { get; set; }
            public int SonCount { get; set; }
            public bool IsChecked { get; set; }
            public bool Flag { get; set; }
            public bool IsRemove { get; set; }
            public IHashObject RowData { get; set; }
        }
        #endregion
    }
}
