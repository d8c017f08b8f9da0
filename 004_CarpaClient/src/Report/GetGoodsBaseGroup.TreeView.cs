/*
 * Keeps the page's base-info tree in step with the grid and with flags stored in PageParams, and
 * runs the batch-modify flow that opens a second copy of this page. Toggle, load and click
 * handlers read keys such as cmode, oldmode, sztypeid, TreeViewRefresh, OrderFlag, OrderReturnFlag
 * and TreeLeveal, and each path clears the flags it has handled so they act once. Type ids form a
 * path in five-character segments, and a parent id is the id with its last five characters
 * removed. TreeNodeExpand walks that path one level per call and SetTreeStatus resets the walk.
 * Batch mode turns the grid into a checkbox list and hides every bottom button except Mod.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
#region

using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using SelneFen.Common;
using SelneFen;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

#endregion

namespace CarpaClient.Report
{
    public partial class GetGoodsBaseGroup : CarpaClientScheme.Report.ReportPage<GetBaseGroupServiceProxy>
    {
        private static IList<string> priceNameList = new List<string>();
        private static IHashObject allObj = new HashObject();
        private IHashObject obj = new HashObject();

        /// <summary>
        /// Static, so every page instance shares it. The toggle handler reads it, empties it, and
        /// returns early when it is already empty, so a pending selection is applied at most once.
        /// </summary>
        private static string BootId = string.Empty;
        private static string treeTypeid = string.Empty;

        /// <summary>
        /// 是否移动过
        /// </summary>
        private static bool IsMoved = false;

        /// <summary>
        /// 定义单位和品牌的排序状态
        /// </summary>
        private static bool OrderFlags = false;

        /// <summary>
        /// 定义标志，是否删除基本信息
        /// </summary>
        private static bool IsDeleteButtonClicked = false;

        /// <summary>
        /// 定义排序按钮
        /// </summary>
        private static int OrderNo = 0;

        /// <summary>
        /// 基本信息树控件的节点点击后触发
        /// </summary>
        private void BaseInfoTreeView_AfterTreeNodeToggleExpanded(object sender, AfterTreeNodeToggleExpandedEventArgs e)
        {
            // Starts from the page parameter; outside mode "A" the selected grid row's type id
            // replaces it.
            string sztypeid = PageParams.GetValue<string>("sztypeid");
            string cMode = PageParams.GetValue<string>("cmode");
            if (MainForm.Grid.SelectedRowData != null && cMode != "A")
            {
                #region 跳转到相应类型界面
                // The column read here depends on the mode, through GetBaseTypeId(cMode).
                sztypeid = MainForm.Grid.SelectedRowData[GetBasicInformation.GetBaseTypeId(cMode)].ToString();
                #endregion
            }
            //准备初始化节点
            ReportBasePageAction action = new ReportBasePageAction();
            #region 在类型界面中单击时，显示当前节点的 上一级节点 的所有子节点


            // Runs only while the tree is visible, the mode is "A" and no refresh walk is in
            // progress.
            if (MainForm.BaseInfoTreeView.IsVisible && (PageParams.GetValue<string>("cmode") == "A") && (!PageParams.GetValue<bool>("TreeViewRefresh")))
            {
                // A "GoBack" or empty action just clears the key and falls through to the later
                // sections.
                if ((PageParams.GetValue<string>("TreeViewAction", string.Empty) == "GoBack") || PageParams.GetValue<string>("TreeViewAction", string.Empty) == string.Empty)
                {
                    PageParams["TreeViewAction"] = string.Empty;
                }
                else
                {
                    // Any other action value is cleared before it is used, so a later toggle does
                    // not repeat it.
                    PageParams["TreeViewAction"] = string.Empty;
                    IHashObject selectData = MainForm.Grid.SelectedRowData;
                    if (selectData == null)
                        return;
                    string typeName = MainForm.BaseInfoTreeView.TypeName;
                    string prefix = typeName.Substring(0, 1);
                    if (treeTypeid == string.Empty)
                        return;
                    // Example: "0000100002" gives the parent "00001", and any five-character id
                    // maps to "00000".
                    string parentTypeid = treeTypeid.Length == 5 ? "00000" : treeTypeid.Substring(0, treeTypeid.Length - 5);
                    TreeNode baseTypeNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes[0].ChildNodes, parentTypeid);
                    // Falls back to a search from the top-level nodes only for type names starting
                    // with "a", when the parent was not found under the first root's children.
                    if ((null == baseTypeNode) && parentTypeid != "" && prefix == "a")
                    {
                        //如果是#类型，但是根部为00000类型，只有00000一个选中
                        baseTypeNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, "00000");
                    }
                    if (null == baseTypeNode)
                        return;
                    baseTypeNode.IsExpanded = true;

                    // The stored node is looked up among the parent's children, then selected and
                    // left collapsed.
                    TreeNode selectNode = action.FindNode(baseTypeNode.ChildNodes, treeTypeid);
                    treeTypeid = string.Empty;
                    if (null == selectNode)
                        return;
                    selectNode.IsExpanded = false;
                    MainForm.BaseInfoTreeView.SelectedNode = selectNode;
                    ReportCommon.SetNodeIcon(MainForm.BaseInfoTreeView, MainForm.BaseInfoTreeView.ChildNodes);
                    return;
                }
            }
            #endregion

            #region 数据库传送中，双击树节点时也触发单击事件

            // Status 3 marks the transfer case named in the region title, where a double click
            // also raises this handler.
            var status = PageParams.GetValue<int>("status", -1);
            //双击点击时刷新
            if (status == 3)
            {
                ChangeTreeViewToDBClick();
                // classTreeView must be set for the saved node to be reselected, and it is cleared
                // once applied.
                if (PageParams.GetValue<bool>("classTreeView", false) == false)
                    return;
                TreeNode savTypeNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, PageParams.GetValue<string>("sztypeid"));
                if (savTypeNode == null)
                    return;
                PageParams["classTreeView"] = false;
                savTypeNode.IsExpanded = true;
                MainForm.BaseInfoTreeView.SelectedNode = savTypeNode;
                ReportCommon.SetNodeIcon(MainForm.BaseInfoTreeView, MainForm.BaseInfoTreeView.ChildNodes);
                return;
            }
            #endregion

            #region 展开传来的数据，刷新节点内容
            //从ChangeTreeView方法刷新
            string oldMode = PageParams.GetValue<string>("oldmode", string.Empty);
            // && binds tighter than ||, so this is (OrderFlag and TreeViewRefresh) or (old mode
            // A2–A5 and TreeNodeExpandFlag) or OrderReturnFlag.
            if (PageParams.GetValue<bool>("OrderFlag") && PageParams.GetValue<bool>("TreeViewRefresh")|| (CheckTypeMode(oldMode) && PageParams.GetValue<bool>("TreeNodeExpandFlag", false)) || PageParams.GetValue<bool>("OrderReturnFlag", false))
            {
                // Moves one more level down the row's type path; TreeNodeExpand sets IsExpanded on
                // the next node, which can bring control back here for the following level.
                TreeNodeExpand();
                PageParams["TreeNodeExpandFlag"] = false;
                return;
            }
            #endregion
            
            #region 单击时刷新节点内容
            //单击事件时刷新
            TreeNode selectedNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, sztypeid);
            MainForm.BaseInfoTreeView.SelectedNode = selectedNode;
            ReportCommon.SetNodeIcon(MainForm.BaseInfoTreeView, MainForm.BaseInfoTreeView.ChildNodes);
            #endregion
            
        }

        /// <summary>
        /// 处理修改类型了，但是类型为空时的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="s"></param>
        private void TreeNodeDataSoureLoaded(object sender, EventArgs s)
        {
            string oldMode = PageParams.GetValue<string>("oldmode");
            // Precedence reads (neither OrderFlag nor OrderReturnFlag) or CheckTypeId(). When that
            // holds and the old mode is not A2–A5, only the walk state is reset.
            if ((!PageParams.GetValue<bool>("OrderFlag", false)) && !PageParams.GetValue<bool>("OrderReturnFlag", false) || CheckTypeId())
            {
                if (!CheckTypeMode(oldMode))
                {
                    SetTreeStatus();
                    return;
                }
            }
            ReportBasePageAction action = new ReportBasePageAction();
            // This local hides the instance field of the same name.
            IHashObject obj = MainForm.Grid.SelectedRowData;
            if(obj == null)
                return;
            // Otherwise, when a grid row is selected, the root "00000" is selected and expanded.
            TreeNode selectNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, "00000");
            if (null == selectNode)
                return;
            MainForm.BaseInfoTreeView.SelectedNode = selectNode;
            selectNode.IsExpanded = true;
        }

        /// <summary>
        /// 验证当前类型是否为根类型
        /// </summary>
        private bool CheckTypeId()
        {
            string oldMode = PageParams.GetValue<string>("oldmode");
            string typeId = PageParams.GetValue<string>("sztypeid", string.Empty);
            // True for "00000" in any old mode, and for the other listed ids only when the old
            // mode is not "A1". For example, "0000100002" under "A1" gives false.
            bool isRootType = typeId == "0000100004" || typeId == "0000100002" || typeId == "0000400003" || typeId == "0000300003" || typeId == "00000";
            if (typeId == "00000" && oldMode == "A1")
                return true;
            return isRootType && oldMode != "A1";
        }

        /// <summary>
        /// 单击树节点事件，修改类型ID
        /// </summary>
        private void BaseInfoTreeView_TreeNodeClick(object sender, EventArgs e)
        {
            // Expects a selected node whose Data is a HashObject carrying an "id" value.
            TreeNode node = MainForm.BaseInfoTreeView.SelectedNode;
            IHashObject param = node.Data as HashObject;
            PageParams["sztypeid"] = param.GetValue<string>("id");
        }

        /// <summary>
        /// 展开节点值
        /// </summary>
        private void TreeNodeExpand()
        {
            ReportBasePageAction action = new ReportBasePageAction();
            IHashObject p = MainForm.Grid.SelectedRowData;
            if (p == null)
                return;

            string typeName = MainForm.BaseInfoTreeView.TypeName;
            string prefixName;
            // Picks the column prefix: "lxtype" and "pptype" give two letters ("lx", "pp"), any
            // other name its first letter, so a name like "ptype" reads "ptypeid".
            if (typeName == "lxtype" || typeName == "pptype")
            {
                prefixName = typeName.Substring(0, 2);
            }
            else
            {
                prefixName = typeName.Substring(0, 1);
            }
            string typeid = p.GetValue<string>(prefixName + "typeid");
            // A row at root level has nothing above it to open, so the walk just resets.
            if (typeid.Length <= 5)
            {
                SetTreeStatus();
                return;
            }
            string oldMode = PageParams.GetValue<string>("oldmode");
            // The level is raised before use, so the first call searches level 1.
            PageParams["TreeLeveal"] = PageParams.GetValue<int>("TreeLeveal", 0) + 1;
            // Example: id "000010000200003" with an old mode outside A2–A5. Call 1 gives level 1,
            // numTemp 5 and a search for "00001", and 5 ≠ 10 so that node is expanded. Call 2
            // gives level 2, numTemp 10 and "0000100002", and 10 = 15−5, so the walk stops there.
            // In A2–A5 every search reaches one segment deeper.
            int numTemp = CheckTypeMode(oldMode) ? (PageParams.GetValue<int>("TreeLeveal", 0) + 1) * 5 : PageParams.GetValue<int>("TreeLeveal", 0) * 5;
            TreeNode node = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, CheckTypeMode(oldMode) ? typeid.Substring(0, (PageParams.GetValue<int>("TreeLeveal", 0) + 1) * 5) : typeid.Substring(0, PageParams.GetValue<int>("TreeLeveal", 0) * 5));
            // A missing node ends the walk and clears its state.
            if (null == node)
            {
                SetTreeStatus();
                return;
            }
            // Reached at the parent of the row's type: clear the state, then select that node.
            if (numTemp == typeid.Length - 5)
            {
                SetTreeStatus();
                MainForm.BaseInfoTreeView.SelectedNode = node;
                ReportCommon.SetNodeIcon(MainForm.BaseInfoTreeView, MainForm.BaseInfoTreeView.ChildNodes);
            }
            else
            {
                node.IsExpanded = true;
            }
        }

        /// <summary>
        /// 设置树状结构默认值
        /// </summary>
        private void SetTreeStatus()
        {
            // These three keys drive the multi-step expansion, and resetting them stops it.
            PageParams["TreeViewRefresh"] = false;
            PageParams["OrderReturnFlag"] = false;
            PageParams["TreeLeveal"] = 0;
        }

        /// <summary>
        /// 刷新基本信息树
        /// </summary>
        private void RefreshTreeView(int status)
        {
            ReportBasePageAction action = new ReportBasePageAction();
            string nodeId = string.Empty;
            //如果是移动并且是数据库传送之后的需要更新节点
            if (status == 3 && MainForm.Grid.DataSource.Count == 1)
            {
                //获取类型号
                string typeid = PageParams.GetValue<string>("sztypeid");
                //如果长度为5,将根类型赋值给“0000”，否则去掉末尾加载节点
                nodeId = typeid.Length == 5 ? "00000" : typeid.Substring(0, typeid.Length - 5);
                //查找到该节点
                TreeNode searchNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, nodeId);
                if (null != searchNode)
                {
                    // Calls ExpandTreeNode and also sets IsExpanded on the found node.
                    MainForm.BaseInfoTreeView.ExpandTreeNode(searchNode);
                    searchNode.IsExpanded = true;
                }
            }
            else
            {
                // Delete path: collapse the current type node and remove the child whose id is
                // deletedTypeId with its last segment taken off.
                if (PageParams.GetValue<bool>("deletedFlag", false))
                {
                    //获取类型号
                    nodeId = PageParams.GetValue<string>("sztypeid");
                    //查找到该节点
                    TreeNode treeNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, nodeId);
                    if (null != treeNode)
                    {
                        treeNode.IsExpanded = false;
                        string deletedtypeid = PageParams.GetValue<string>("deletedTypeId", string.Empty);
                        // An empty deletedTypeId gives an empty search id instead of a Substring
                        // call on it.
                        deletedtypeid = deletedtypeid == string.Empty ? string.Empty : deletedtypeid.Substring(0, deletedtypeid.Length - 5);
                        TreeNode deletenode = action.FindNode(treeNode.ChildNodes, deletedtypeid);
                        if (null != deletenode)
                        {
                            deletenode.Remove();
                            MainForm.BaseInfoTreeView.ExpandTreeNode(deletenode);
                        }
                    }
                    // The flag is cleared and the method returns, so the one-time root expansion
                    // below is skipped on this pass.
                    PageParams["deletedFlag"] = false;
                    return;
                }
                // InitPageOver makes the root expansion run once for these page parameters. The
                // root id comes from the old mode, "A" when none is set.
                if (!PageParams.GetValue<bool>("InitPageOver", false))
                {
                    PageParams["InitPageOver"] = true;
                    nodeId = GetBasicInformation.GetRootID(PageParams.GetValue<string>("oldmode", "A"));
                    TreeNode treeNode = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, nodeId);
                    if (null != treeNode)
                    {
                        MainForm.BaseInfoTreeView.ExpandTreeNode(treeNode);
                        treeNode.IsExpanded = true;
                    }
                }
            }
        }

        internal void DoGoBack(object sender, EventArgs e)
        {
            // Going back is handled entirely by ChangeTreeView.
            ChangeTreeView();
        }

        /// <summary>
        /// 验证类型
        /// </summary>
        private static bool CheckTypeMode(string cMode)
        {
            // Only these four old modes get the deeper search in TreeNodeExpand and the root
            // handling in the load handler.
            return cMode == "A2" || cMode == "A3" || cMode == "A4" || cMode == "A5";
        }

        private void IsShowGobackButton(bool isShow)
        {
            // Switches the Close button's caption between the return label and the close label.
            MainForm.FindControl<Button>("Close").Text = isShow ? "返回(C)" : "关闭(C)";
        }

        private void ShowGoBackButtonText()
        {
            string buttonText = MainForm.FindControl<Button>("ListShow").Text;
            // The check uses the first grid row's type id, read from the column for the current
            // mode.
            string TypeAId = (MainForm.Grid.DataSource[0] as HashObject).GetValue<string>(GetBasicInformation.GetBaseTypeId(PageParams.GetValue<string>("cmode")));
            // Shown as close whenever the view is not the list caption or the first row is at root
            // level (five characters).
            if (buttonText != "列表" || TypeAId.Length == 5)
            {
                IsShowGobackButton(false);
                return;
            }
            if (PageParams.GetValue<string>("cmode") != "A")
            {
                IsShowGobackButton(true);
                return;
            }
            // In mode "A", old mode "A1" always shows return; otherwise return is shown unless the
            // id is three segments (15 characters) long.
            IsShowGobackButton(PageParams.GetValue<string>("oldmode") == "A1" ? true : !(TypeAId.Length == 15));
        }

        internal void DoGetGoodsPath(object sender, EventArgs e)
        {
            // With no row selected, the path label keeps its old text.
            if (MainForm.Grid.SelectedRowIndex < 0)
                return;
            string cMode = PageParams.GetValue<string>("cmode");
            string selectTypeId = MainForm.Grid.SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(cMode));
            // An empty type id gives an empty path without calling GetBaseFullPath.
            string path = string.IsNullOrEmpty(selectTypeId) ? "" : GetBasicInformation.GetBaseFullPath(selectTypeId, cMode);
            MainForm.FindControl<Label>("ClassPath").Label = path;
        }

        #region 修改停用状态
        private void IsStopUse(IHashObject data)
        {
            if (data == null) return;
            // Enabled only when the row's sonnum is 0. SLInfo also needs ktypeid_usesl to be true.
            bool isEnable = ((data.GetHashObject<int>("sonnum", 0)) == 0 ? 1 : 0) == 1;
            MainForm.FindControl<Button>("Stopuse").IsEnabled = isEnable;
            MainForm.FindControl<Button>("SLInfo").IsEnabled = isEnable && data.GetValue<bool>("ktypeid_usesl", false);
            string curMode = PageParams.GetValue<string>("cmode");
            // Only these modes relabel the button; isstop "1" shows the enable label, anything
            // else the disable label.
            if (curMode == "P" || curMode == "B" || curMode == "K" || curMode == "E" || curMode == "D" || curMode == "R" || curMode == "PP" || curMode == "SL")
                MainForm.FindControl<Button>("Stopuse").Text = data.GetValue<string>("isstop", "0") == "1" ? "启用" : "停用";
        }
        #endregion

        /// <summary>
        /// 跳转到批量修改页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoBatchMod(object sender, EventArgs e)
        {
            // Checks run in order: a selected row, the active check, GetSortColumn, then the
            // modify permission.
            if (MainForm.Grid.SelectedRowData == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            GetSortColumn();

            if (!CheckLimit(OperatorLimit.BaseInfoModify, 1))
                return;

            //获取货品信息类型，用于修改基本信息
            string cmode = PageParams.GetValue<string>("oldmode");
            string sztypeid = PageParams.GetValue<string>("sztypeid");
            var page = new GetGoodsBaseGroup();
            if (cmode == "P")
            {
                // In "P" mode, a type under "99999" raises an error; otherwise custom1 adds a
                // filter that leaves such goods out of the new page's query.
                if ((sztypeid).Substring(0, 5) == "99999")
                    UIUtils.CheckError(true, "总店传输商品不允许批量修改！");
                else
                    page.PageParams["custom1"] = "and P.ptypeid not like '99999%'";
            }

            page.PageParams["cmode"] = cmode;
            page.PageParams["sztypeid"] = sztypeid;
            page.PageParams["operatorid"] = UserInfo.UserID;
            page.PageParams["TreeViewRefresh"] = true;
            // BatchMod is what makes AddChooseColumns and SetPage act on the new page.
            page.PageParams["BatchMod"] = true;
            // When the batch page closes, this page reloads its current grid page and reselects
            // the row that was selected.
            page.MainForm.Closed += (sender1, e1) =>
                                    {
                                        var rowindex = MainForm.Grid.SelectedRowIndex;
                                        var pageindex = MainForm.Grid.Pager.PageIndex;
                                        MainForm.Grid.Pager.RefreshPage(PageParams, pageindex,
                                        () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                                    };
            page.ExecuteMDI();
        }

        private void AddChooseColumns(IList<Column> columns)
        {
            // Only in batch mode the grid becomes editable for modification and gets a checkbox
            // column that cannot be hidden.
            if (!BatchMod)
                return;
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;
            var chooseColumn = CarpaClient.Common.HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            chooseColumn.AllowHide = false;
            columns.Add(chooseColumn);
        }

        public void SetPage()
        {
            if (!BatchMod)
                return;
            var cMode = PageParams.GetValue<string>("cmode");
            // The title depends on the mode: goods for "P", units for any other.
            MainForm.Title = cMode == "P" ? "商品信息批量修改" : "单位信息批量修改";
            MainForm.PageTitle.Text = MainForm.Title;
            // Hides every button in both bottom bars; Mod is then shown again, and Help and Print
            // stay hidden.
            foreach (Control control in MainForm.BottomLeft.Items)
            {
                if (control is ButtonBase)
                    control.IsVisible = false;
            }
            foreach (Control control in MainForm.BottomRightLeft.Items)
            {
                if (control is ButtonBase)
                    control.IsVisible = false;
            }
            MainForm.FindControl<ButtonBase>("Mod").IsVisible = true;
            MainForm.FindControl<ButtonBase>("Help").IsVisible = false;
            MainForm.FindControl<ButtonBase>("Print").IsVisible = false;
            // The stop-status column is made read-only in batch mode.
            var isStopColumn = MainForm.Grid.FindColumn("isstop");
            if (isStopColumn != null)
                isStopColumn.IsReadOnly = true;
        }

        /// <summary>
        /// 修改商品基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoMod(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
                return;
            // At least one row must be checked, not just selected.
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, "请勾选要批量修改的基本信息!");

            if (!CheckLimit(OperatorLimit.BaseInfoModify, 1))
                return;
            string mode = PageParams.GetValue<string>("cmode");
            // The checked items go to the batch dialog as idlist, with the current cmode.
            var action = new SelneFen.Report.ReportPage.BatchModifyAction { idlist = MainForm.Grid.SelectedItems, mode = mode };
            action.ExecuteModal();
            // On Ok, reloads the current grid page and reselects the previous row, as the
            // batch-page close handler does.
            action.Form.Ok += (serder1, e1) =>
            {
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex,
                                                () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
            };
        }
    }
}
