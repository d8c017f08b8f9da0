/*
 * Lets an operator grant or revoke one user's rights over five kinds of base records, one tab
 * each. The tab ModuleTag values P, B, A, K and D pick GridPtype, GridBtype, GridAccount,
 * GridKtype and GridDtype. Initialize builds the user tree from the server context. Selecting a
 * user, switching tabs, double-clicking a row, or pressing Close or Esc while the button reads
 * "返回(C)" all lead to Refresh, which sends the user's etypeid, the tab's ModuleTag and a parent
 * type id to that grid's pager. Rights change per row or for every listed row through
 * Service.SetBaseRight, where rstate 2 marks granted and 0 not granted, and the close button's
 * caption records whether a lower level is shown.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using CarpaClient;
namespace CarpaClient.Base
{
    /// <summary>
    /// 授权商品、单位、仓库、部门、账户的Action类。
    /// </summary>
    public class BaseAccreditRightAction : PageAction<BaseAccreditRightForm, BaseAccreditRightServiceProxy>
    {
        /// <summary>
        /// Counts calls to DoTreeChange; while it is 0 the selection only updates the user label,
        /// and from the second call on each tree change reloads the current tab at level "0".
        /// </summary>
        private int index;
        /************************************************************************************************************/

        #region override Actions

        /// <summary>
        /// 初始化窗口。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //求金额保留小数函数
            ReportCommons.SetReportField(Form);
            //单据录入界面高度
            Size size = UIUtils.ApplicationHostSize;
            // Tree and tab heights follow the host height minus 260, so a host 900 high gives them
            // 640.
            Form.tab.Height = size.Height - 260;
            Form.tree.Height = size.Height - 260; 
            Form.tab.Width = size.Width - 205;

            // Builds the user tree and hooks its Loaded event, which later selects the first user
            // and runs DoTreeChange.
            BindUsers();

            // The five grids get identical settings: base-info filtering, export and filtering are
            // switched off.
            Form.GridPtype.AllowBaseInfoFilter = false;
            Form.GridPtype.AllowExport = false;
            Form.GridPtype.AllowFilter = false;

            Form.GridBtype.AllowBaseInfoFilter = false;
            Form.GridBtype.AllowExport = false;
            Form.GridBtype.AllowFilter = false;

            Form.GridKtype.AllowBaseInfoFilter = false;
            Form.GridKtype.AllowExport = false;
            Form.GridKtype.AllowFilter = false;

            Form.GridDtype.AllowBaseInfoFilter = false;
            Form.GridDtype.AllowExport = false;
            Form.GridDtype.AllowFilter = false;

            Form.GridAccount.AllowBaseInfoFilter = false;
            Form.GridAccount.AllowExport = false;
            Form.GridAccount.AllowFilter = false;
            // The log text is the form title plus the caption of the tab shown at start, matching
            // the entry DoFormClosing writes on close.
            BusinessComm.WriteLog(Form.Title + " - (" + Form.TabName.Text + ")", "查看", "", 0);
        }

        /// <summary>
        /// 绑定用户树。
        /// </summary>
        private void BindUsers()
        {
            // Each item must be a HashObject carrying etypeid and efullname; the node keeps the
            // whole object in Data, which the other handlers read back from the selected node.
            IList array = this.ServerContext["TreeDataSource"] as IList;
            TreeNodeCollection TreeNodeList = new TreeNodeCollection();
            TreeNode node;
            foreach (HashObject obj in array)
            {
                node = new TreeNode();
                node.IsExpanded = true;
                // The etypeid "00000" marks the super user: it is labelled 管理员 here and in
                // DoTreeChange, and the handlers that change rights refuse it.
                if (obj.GetValue<string>("etypeid", string.Empty) == "00000")
                {
                    node.Text = "管理员";
                }
                else
                {
                    node.Text = obj.GetValue<string>("efullname", string.Empty);
                }
                node.Data = obj;
                TreeNodeList.Add(node);
            }
            Form.tree.UpdateChildNodes(TreeNodeList);
            // Hooked after the nodes are added, so the handler can pick ChildNodes[0] as the
            // default user.
            Form.tree.Loaded += new RoutedEventHandler(tree_Loaded);
        }

        /// <summary>
        /// 树形控件加载完毕事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.编写 绑定权限、能绑定权限的 树形节点于 默认选中的树形节点。
        /// </remarks>
        private void tree_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the first user and runs the tree-change handler by hand, so the name label
            // is filled at start.
            Form.tree.SelectedNode = Form.tree.ChildNodes[0];
            DoTreeChange(sender, e);
        }

        /// <summary>
        /// 选中树节点事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.职责：绑定选中节点的权限。
        /// </remarks>
        internal void DoTreeChange(object sender, EventArgs e)
        {
            TreeNode treenode = Form.tree.SelectedNode;
            if (treenode == null)
            {
                return;
            }
            // Shows the chosen user's name, or 管理员 for the super user, in the label above the
            // grids.
            HashObject currentDataObj = treenode.Data as HashObject;
            if (currentDataObj.GetValue<string>("etypeid", string.Empty) == "00000")
            {
                Form.lblUserName.Text = "管理员";
            }
            else
            {
                Form.lblUserName.Text = currentDataObj.GetValue<string>("efullname", string.Empty);
            }
            // The first call, made from tree_Loaded, passes over this; later user changes reload
            // the current tab from the top level "0" whatever level was shown before.
            if (index >= 1)
            {
                Refresh("0");
            }

            // A reload from "0" is the top level, so the button goes back to closing the form.
            Form.btnclose.Text = "关闭(C)";
            index = index + 1;
        }

        /// <summary>
        /// 刷新权限列表中的数据。
        /// </summary>
        /// <param name="typeid">类别编号。</param>
        /// <param name="tab">当前权限选项卡。</param>
        /// <remarks>
        /// 1.刷新选中选项卡的权限，包括当前类别儿子级权限和当前类别权限。
        /// 2.此方法与DoTreeChange、OnPageChange事件相关，当这两个事件触发时刷新列表。
        /// </remarks>
        private void Refresh(string typeid, TabPage tab = null)
        {
            TreeNode treenode = Form.tree.SelectedNode;
            if (treenode == null)
            {
                return;
            }
            HashObject currentDataObj = treenode.Data as HashObject;
            // With no tab argument the selected tab is used, as from DoTreeChange, OnPageChange
            // and DoClose; DoGridDoubleClike passes the tab it read when the double-click
            // happened.
            TabPage currentTabPage = new TabPage();
            //判断调用的事件 DoTreeChange、OnPageChange 事件，根据事件调用获取当前选中菜单
            if (tab == null)
            {
                currentTabPage = Form.tab.SelectedTab;
            }
            else
            {
                currentTabPage = tab;
            }
            // Query for the pager: RightMode is the tab's ModuleTag, szTypeID is the parent level
            // to list, and ETypeID is the user whose rights are shown; Return is sent empty.
            IHashObject dataobj = new HashObject();
            dataobj["RightMode"] = currentTabPage.ModuleTag;
            dataobj["szTypeID"] = typeid;//选中节点类别编号
            dataobj["Return"] = string.Empty;
            dataobj["ETypeID"] = currentDataObj.GetValue<string>("etypeid", string.Empty);
            // Only the grid of the current tab is cleared and reloaded, and a ModuleTag outside P,
            // B, A, K and D does neither.
            switch (currentTabPage.ModuleTag.ToString())
            {
                case "P":
                    Form.GridPtype.Clear();
                    break;
                case "B":
                    Form.GridBtype.Clear();
                    break;
                case "A":
                    Form.GridAccount.Clear();
                    break;
                case "K":
                    Form.GridKtype.Clear();
                    break;
                case "D":
                    Form.GridDtype.Clear();
                    break;
            }
            // The pager refresh runs inside the GetService callback, after the grid has been
            // cleared above.
            this.Service.GetService(() =>
            {
                //获取一级类别
                switch (currentTabPage.ModuleTag.ToString())
                {
                    case "P":
                        Form.GridPtype.Pager.Refresh(dataobj);
                        break;
                    case "B":
                        Form.GridBtype.Pager.Refresh(dataobj);
                        break;
                    case "A":
                        Form.GridAccount.Pager.Refresh(dataobj);
                        break;
                    case "K":
                        Form.GridKtype.Pager.Refresh(dataobj);
                        break;
                    case "D":
                        Form.GridDtype.Pager.Refresh(dataobj);
                        break;
                }
            });
        }

        /// <summary>
        /// 单元格点击事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.职责：单元格点击。
        /// </remarks>
        internal void DoCellClick(object sender, DataGridCellClickEventArgs e)
        {
            // Only a left click on the rstatename column toggles a right; clicks on other columns
            // do nothing here.
            if (!e.IsLeftClick)
            {
                return;
            }
            XWGrid grid = sender as XWGrid;
            if (e.Column.DataField != "rstatename")
            {
                return;
            }
            TreeNode treenode = Form.tree.SelectedNode;
            if (treenode == null)
            {
                return;
            }
            HashObject currentDataObj = treenode.Data as HashObject;
            // The super user's rights cannot be edited, so a message is shown and nothing is sent.
            if (currentDataObj.GetValue<string>("etypeid", string.Empty) == "00000")
            {
                GraspMessageBox.Show("不能修改超级用户权限！");
                return;
            }
            TabPage currentTabPage = Form.tab.SelectedTab;
            IHashObject selectRowData = e.RowData as HashObject;
            IHashObject dataobj = new HashObject();
            dataobj["RightMode"] = currentTabPage.ModuleTag.ToString();
            dataobj["ETypeID"] = currentDataObj.GetValue<string>("etypeid", string.Empty);
            // The row key column is the lower-cased ModuleTag plus "typeid", so tab "K" reads
            // ktypeid.
            dataobj["szTypeID"] = selectRowData[currentTabPage.ModuleTag.ToLower() + "typeid"].ToString();
            // A missing rstate counts as 1, and anything but 2 is sent as 2. For example, rstate 0
            // or 1 sends 2 (grant) and rstate 2 sends 0 (revoke).
            dataobj["RState"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? 0 : 2;
            Service.SetBaseRight(dataobj, rs =>
                 {
                     // The row changes only when the server reports a count above zero.
                     if (rs > 0)
                     {
                         // rstatename is worked out from the old rstate before rstate is
                         // overwritten on the next line; swapping the two lines would invert the
                         // star. From 2 the row becomes "" and 0; from 0 or 1 it becomes "★" and
                         // 2.
                         selectRowData["rstatename"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? string.Empty : "★";
                         selectRowData["rstate"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? 0 : 2;
                         grid.ModifyRowData(e.RowIndex, selectRowData, true);
                     }
                 });
        }

        /// <summary>
        /// 选中当前行按钮单击事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.职责：选中当前行。
        /// </remarks>
        internal void DoSelect(object sender, EventArgs e)
        {
            TreeNode treenode = Form.tree.SelectedNode;
            if (treenode == null)
            {
                return;
            }
            HashObject currentDataObj = treenode.Data as HashObject;
            string etypeid = currentDataObj.GetValue<string>("etypeid", string.Empty);
            // Check
            UIUtils.CheckError(etypeid == "00000", "不能修改超级用户权限！");
            // Unlike DoCellClick, the tab's grid is found from ModuleTag and the action works on
            // its selected row.
            TabPage currenttabpage = Form.tab.SelectedTab;
            XWGrid currentGrid = null;
            switch (currenttabpage.ModuleTag)
            {
                case "P":
                    currentGrid = Form.GridPtype;
                    break;
                case "B":
                    currentGrid = Form.GridBtype;
                    break;
                case "A":
                    currentGrid = Form.GridAccount;
                    break;
                case "K":
                    currentGrid = Form.GridKtype;
                    break;
                case "D":
                    currentGrid = Form.GridDtype;
                    break;
            }
            // With no selected row the method stops and nothing is sent.
            int selectIndex = currentGrid.SelectedRowIndex;
            if (selectIndex == -1)
            {
                return;
            }
            int rstate = currentGrid.GetRowData(selectIndex).GetValue<int>("rstate");
            //已经授权的变为未授权，未授权的变为已授权
            rstate = (rstate == 0 || rstate == 1) ? 2 : 0;
            // rstate 0 or 1 becomes 2 and any other value becomes 0, so a granted row is revoked
            // and an ungranted one granted.
            IHashObject dataobj = new HashObject();
            dataobj["RightMode"] = currenttabpage.ModuleTag;
            dataobj["ETypeID"] = etypeid;
            dataobj["szTypeID"] = currentGrid.GetRowData(selectIndex).GetValue<string>(currenttabpage.ModuleTag.ToLower() + "typeid");
            dataobj["RState"] = rstate;
            // The callback ignores the result, and the row below is updated at once, without
            // waiting for the reply.
            this.Service.SetBaseRight(dataobj, result =>
                {

                });
            // The row shows ★ for any new state other than 0, which here means 2.
            IHashObject selecRowData = currentGrid.GetRowData(selectIndex);
            selecRowData["rstate"] = rstate;
            selecRowData["rstatename"] = rstate == 0 ? string.Empty : "★";
            currentGrid.ModifyRowData(selectIndex, selecRowData, true);
        }

        /// <summary>
        /// 全部选中按钮单击事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.职责：全部选中。
        /// </remarks>
        internal void DoAllSelect(object sender, EventArgs e)
        {
            SelectAll(2);
        }

        /// <summary>
        /// 清空按钮单击事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.职责：清空。
        /// </remarks>
        internal void DoClear(object sender, EventArgs e)
        {
            SelectAll(0);
        }

        /// <summary>
        /// 选择全部处理函数。
        /// </summary>
        /// <param name="flag">0-清空，2-全选。</param>
        /// <remarks>
        /// 1.职责：方法抽象。
        /// </remarks>
        private void SelectAll(int flag)
        {
            TreeNode treenode = Form.tree.SelectedNode;
            if (treenode == null)
            {
                return;
            }
            HashObject currentDataObj = treenode.Data as HashObject;
            string etypeid = currentDataObj.GetValue<string>("etypeid", string.Empty);
            // Check
            UIUtils.CheckError(etypeid == "00000", "不能修改超级用户权限！");
            TabPage currenttabpage = Form.tab.SelectedTab;
            XWGrid currentGrid = null;
            switch (currenttabpage.ModuleTag)
            {
                case "P":
                    currentGrid = Form.GridPtype;
                    break;
                case "B":
                    currentGrid = Form.GridBtype;
                    break;
                case "A":
                    currentGrid = Form.GridAccount;
                    break;
                case "K":
                    currentGrid = Form.GridKtype;
                    break;
                case "D":
                    currentGrid = Form.GridDtype;
                    break;
            }
            // Works only on the rows the grid holds now, which are the current level of the
            // current tab.
            for (int i = 0; i < currentGrid.RowCount; i++)
            {
                // Rows already at flag are skipped, so a second select-all sends nothing. With
                // flag 2, rows at 0 or 1 are sent; with flag 0, rows at 1 or 2 are sent.
                if (currentGrid.GetRowData(i).GetValue<int>("rstate") != flag)
                {
                    IHashObject dataobj = new HashObject();
                    dataobj["RightMode"] = currenttabpage.ModuleTag;
                    dataobj["ETypeID"] = etypeid;
                    dataobj["szTypeID"] = currentGrid.GetRowData(i).GetValue<string>(currenttabpage.ModuleTag.ToLower() + "typeid");
                    dataobj["RState"] = flag;
                    // One SetBaseRight call goes out per changed row, and no call waits for the
                    // one before it.
                    this.Service.SetBaseRight(dataobj, result =>
                        {

                        });
                    // The grid row is changed right after its request is sent, with ★ for flag 2
                    // and an empty mark for 0.
                    IHashObject selectRowData = currentGrid.GetRowData(i);
                    selectRowData["rstate"] = flag;
                    selectRowData["rstatename"] = flag == 0 ? string.Empty : "★";
                    currentGrid.ModifyRowData(i, selectRowData, true);
                }
            }
        }

        /// <summary>
        /// 关闭按钮单击事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <remarks>
        /// 1.职责：关闭窗口。
        /// </remarks>
        internal void DoClose(object sender, EventArgs e)
        {
            // The caption tells the state: "返回(C)" means a child level is shown, so Close and Esc
            // go up one level instead of closing.
            if (Form.btnclose.Text == "返回(C)")
            {
                // CloseCilck reads the parid of the selected row, or of the first row when none is
                // selected, and also resets the caption.
                Refresh(CloseCilck());
            }
            else
            {
                // At the top level, with caption "关闭(C)", the form closes and DoFormClosing writes
                // its log entry.
                Form.Close();
            }
        }

        /// <summary>
        /// 表格的双击事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoGridDoubleClike(object sender, EventArgs e)
        {
            //当前节点的表名
            string moduleName = string.Empty;
            //当前节点的主键
            string moduleNameID = string.Empty;
            TabPage currentTabPage = Form.tab.SelectedTab;
            XWGrid currentGrid = null;
            // Besides the grid, each tab gives the table name and key column that IsSonNuber
            // receives; tab K uses "stock" and tab D uses "department".
            switch (currentTabPage.ModuleTag)
            {
                case "P":
                    currentGrid = Form.GridPtype;
                    moduleName = "ptype";
                    moduleNameID = "ptypeid";
                    break;
                case "B":
                    currentGrid = Form.GridBtype;
                    moduleName = "btype";
                    moduleNameID = "btypeid";
                    break;
                case "K":
                    currentGrid = Form.GridKtype;
                    moduleName = "stock";
                    moduleNameID = "ktypeid";
                    break;
                case "D":
                    currentGrid = Form.GridDtype;
                    moduleName = "department";
                    moduleNameID = "dtypeid";
                    break;
                case "A":
                    currentGrid = Form.GridAccount;
                    moduleName = "atype";
                    moduleNameID = "atypeid";
                    break;
            }
            // The row's typeid is what IsSonNuber checks and, on success, the parent id the
            // children are listed under.
            int selectIndex = currentGrid.SelectedRowIndex;
            //当前节点的值
            string moduleValue = currentGrid.GetRowData(selectIndex).GetValue<string>(currentTabPage.ModuleTag.ToLower() + "typeid");
            // Reads the tab before the call and hands it to Refresh, so the reload goes to the tab
            // that was double-clicked.
            this.Service.IsSonNuber(moduleValue, moduleName, moduleNameID, result =>
                {
                    if (result)
                    {
                        // The callback waits half a second before reloading the children of the
                        // clicked row.
                        System.Threading.Thread.Sleep(500);
                        // The clicked row's children are loaded.
                        Refresh(moduleValue, currentTabPage);
                    }
                    // When no child records are found, this reports 数据库中没有符合要求的数据.
                    UIUtils.CheckError(!result, "数据库中没有符合要求的数据");
                    // Set after the check, so once children are shown Close moves back up a level.
                    Form.btnclose.Text = "返回(C)";
                }
                 );

        }

        /// <summary>
        /// 返回按钮随选项卡改变事件
        /// </summary>
        /// <remarks>
        /// 1.降低级别,上级加载下级
        /// </remarks>
        /// <returns>返回父级</returns>
        private string CloseCilck()
        {
            // The level to go back to comes from the parid of a row on the current tab's grid.
            TabPage currentTabPage = Form.tab.SelectedTab;
            XWGrid currentGrid = null;
            switch (currentTabPage.ModuleTag)
            {
                case "P":
                    currentGrid = Form.GridPtype;
                    break;
                case "B":
                    currentGrid = Form.GridBtype;
                    break;
                case "K":
                    currentGrid = Form.GridKtype;
                    break;
                case "D":
                    currentGrid = Form.GridDtype;
                    break;
                case "A":
                    currentGrid = Form.GridAccount;
                    break;
            }
            int selectindex = currentGrid.SelectedRowIndex;
            // With no selection the first row is used, since all rows on one level share a parid;
            // an empty grid counts as the top level's "00000" and so goes back to the top.
            IHashObject row = currentGrid.GetRowData(selectindex == -1 ? 0 : selectindex);
            // A missing row is treated as parid "00000", which maps to "0" below.
            string parid = row == null ? "00000" : row.GetValue<string>("parid");
            // Codes are built of five-character segments. The account tab maps "00001" and the two
            // listed ten-character ids like top-level ids, and treats every other five-character
            // id except "00000" as a second level.
            if (currentTabPage.ModuleTag == "A")
            {
                // For accounts, "00000" and "00001" mean the top, so "0" is returned.
                if (parid == "00000" || parid == "00001")
                {
                    parid = "0";
                }
                else if (parid.Length == 5 && parid != "00000" || parid == "0000100003" || parid == "0000100004")
                {
                    // Since && binds tighter than ||, this matches a five-character id other than
                    // "00000", or either of the two listed ids; all of them go up to "00000".
                    parid = "00000";
                }
                else
                {
                    // Any other account id loses its last segment. For example, "000010000300002"
                    // becomes "0000100003".
                    parid = parid.Substring(0, parid.Length - 5);
                }
            }
            else
            {
                // On the other tabs a five-character id other than "00000" goes up to "00000"; for
                // example, "00003" returns "00000".
                if (parid.Length == 5 && parid != "00000")
                {
                    parid = "00000";
                }
                else if (parid.Length >= 10)
                {
                    // Ten or more characters drop the last segment, so "0000300007" returns
                    // "00003".
                    parid = parid.Substring(0, parid.Length - 5);
                }
                else
                {
                    // What is left, such as "00000" or an id shorter than ten that is not five
                    // long, goes to the top level "0".
                    parid = "0";
                }
            }
            // Only "0" or "root" sets the close caption; any other parent keeps "返回(C)" so Close
            // can climb again.
            Form.btnclose.Text = parid == "0" || parid == "root" ? "关闭(C)" : "返回(C)";
            return parid;

        }

        /// <summary>
        /// 选项卡切换事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        ///<remarks>
        /// 1.不重置查询条件
        /// </remarks>
        internal void OnPageChange(object sender, EventArgs e)
        {
            string parid = string.Empty;
            TabPage currentTabPage = Form.tab.SelectedTab;
            XWGrid currentGrid = null;
            switch (currentTabPage.ModuleTag)
            {
                case "P":
                    currentGrid = Form.GridPtype;
                    break;
                case "B":
                    currentGrid = Form.GridBtype;
                    break;
                case "K":
                    currentGrid = Form.GridKtype;
                    break;
                case "D":
                    currentGrid = Form.GridDtype;
                    break;
                case "A":
                    currentGrid = Form.GridAccount;
                    break;
            }
            // The tab label is updated first, and DoFormClosing uses it in its log entry.
            Form.TabName.Text = currentTabPage.Caption;
            // Holds the row count, not an index.
            int selectIndex = currentGrid.RowCount;
            if (selectIndex > 0)
            {
                // Reloading with the first row's parid keeps the tab at the level it last showed,
                // since the rows of one listing share their parid.
                parid = currentGrid.GetRowData(0).GetValue<string>("parid");
                Refresh(parid);
            }
            else
            {
                // An empty grid loads the top level "0" and leaves parid empty, so the caption
                // becomes "关闭(C)".
                Refresh("0");
            }
            //刷新 点击明细查看上级按钮状态
            Form.btnclose.Text = string.IsNullOrEmpty(parid) || parid == "0" || parid == "root" ? "关闭(C)" : "返回(C)";

        }

        #endregion

        #region Methods

        /// <summary>
        /// 帮助按键单击事件。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic named after the form title.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm(Form.Title);
        }

        #endregion

        /// <summary>
        /// 快捷键Esc事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void OnCloseESC(object sender, KeyEventArgs e)
        {
            // Esc does the same as the Close button: it goes up one level while "返回(C)" is shown
            // and closes the form otherwise.
            if (e.Key == Key.Escape)
            {
                DoClose(sender, e);
            }
        }

        /// <summary>
        /// 窗体关闭前触发的事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Logs the close with the same title and tab-caption text that Initialize logged on
            // open.
            BusinessComm.WriteLog(Form.Title + " - (" + Form.TabName.Text + ")", "关闭", "", 0);
        }

        /// <summary>
        /// 使用指定窗口构造。
        /// </summary>
        /// <param name="form">窗口</param>
        public BaseAccreditRightAction(BaseAccreditRightForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 默认构造。
        /// </summary>
        public BaseAccreditRightAction()
        {
        }

        /// <summary>
        /// 创建窗口。
        /// </summary>
        /// <returns>窗口</returns>
        protected override BaseAccreditRightForm CreateForm()
        {
            // The form layout is read from the Base/BaseAccreditRight.gaml resource.
            return GamlReader.LoadForm<BaseAccreditRightForm>("Base/BaseAccreditRight.gaml");
        }
    }
}
