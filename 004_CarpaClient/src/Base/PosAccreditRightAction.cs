/*
 * Manages which P, B and A type records each operator role may use, one tab per ModuleTag. Roles
 * come from the server context as a flat tree. Selecting a role or a tab reloads that tab's grid
 * through Refresh, which passes the tab's ModuleTag, the role's menid and a parent type id to the
 * grid pager. Clicking the rstatename cell, the select button or the select-all and clear buttons
 * sends SetBaseRight requests and marks granted rows (rstate 2) with ★. Double-clicking drills
 * into a row's children. While below the top level the close button reads 返回, and it climbs back
 * up through CloseCilck.
 */
#region using 引入资源
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
#endregion

namespace CarpaClient.Base
{
    /// <summary>
    /// 操作员角色权限管理
    /// </summary>
    public class PosAccreditRightAction : PageAction<PosAccreditRightForm, CarpaServer.Base.Proxy.PosAccreditRightServiceProxy>
    {

        /// <summary>
        /// Sizes the tab and tree to the host height less 360, then fills the role tree. It turns
        /// off base-info filtering, expressions, export and filtering on all three grids, and logs
        /// a 查看 entry with the form title and current tab name.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ReportCommons.SetReportField(this.Form);
            Size aSize = UIUtils.ApplicationHostSize;
            this.Form.tab.Height = aSize.Height - 360;
            this.Form.tree.Height = aSize.Height - 360;
            this.Form.tab.Width = 500;
            this.BindUsers();

            this.Form.GridPtype.AllowBaseInfoFilter = false;
            this.Form.GridPtype.AllowExpression = false;
            this.Form.GridPtype.AllowExport = false;
            this.Form.GridPtype.AllowFilter = false;

            this.Form.GridBtype.AllowBaseInfoFilter = false;
            this.Form.GridBtype.AllowExpression = false;
            this.Form.GridBtype.AllowExport = false;
            this.Form.GridBtype.AllowFilter = false;

            this.Form.GridAccount.AllowBaseInfoFilter = false;
            this.Form.GridAccount.AllowExpression = false;
            this.Form.GridAccount.AllowExport = false;
            this.Form.GridAccount.AllowFilter = false;
            BusinessComm.WriteLog(Form.Title + " - (" + Form.TabName.Text + ")", "查看", "", 0);
        }
        #region 绑定角色
        private void BindUsers()
        {
            // TreeDataSource is read as a list of HashObject rows carrying menid and menname. Each
            // row becomes a root node, so the tree has no nesting and a node's Data is the role
            // row itself.
            IList ilist = this.ServerContext["TreeDataSource"] as IList;
            TreeNodeCollection roots = new TreeNodeCollection();
            foreach (HashObject item in ilist)
            {
                TreeNode node = new TreeNode();
                node.IsExpanded = true;
                node.Text = item.GetValue<string>("menname", string.Empty);
                node.Data = item;
                roots.Add(node);
            }
            this.Form.tree.UpdateChildNodes(roots);
            // The first role is selected in tree_Loaded, after the tree has its nodes, rather than
            // here.
            this.Form.tree.Loaded += new RoutedEventHandler(tree_Loaded);
        }

        /// <summary>
        /// Selects the first role and calls DoTreeChange directly, so a role is current when the
        /// page opens.
        /// </summary>
        void tree_Loaded(object sender, RoutedEventArgs e)
        {
            this.Form.tree.SelectedNode = this.Form.tree.ChildNodes[0];
            this.DoTreeChange(sender, e);
        }
        #endregion

        #region 单击角色进行授权
        /// <summary>
        /// Counts DoTreeChange calls. The first call, made from tree_Loaded, only shows the role
        /// name and skips Refresh. Every later role change reloads the current tab at the top level
        /// with parent id 0.
        /// </summary>
        int index = 0;
        internal void DoTreeChange(object sender, EventArgs e)
        {
            TreeNode node = this.Form.tree.SelectedNode;
            if (null == node) return;
            HashObject treeData = node.Data as HashObject;//menid menname 
            this.Form.lblMdName.Text = treeData.GetValue<string>("menname", string.Empty);
            if (index >= 1)
            {
                this.Refresh("0", null);
            }
            // The button is reset to 关闭 on each role change, matching the top-level view that
            // Refresh loads.
            this.Form.btnclose.Text = "关闭(C)";
            index++;
        }
        #region 服务端数据

        /// <summary>
        /// Reloads one tab's grid with the children of typeid for the selected role. A caller may
        /// pass the tab it captured earlier; otherwise the currently selected tab is used. The grid
        /// is cleared first, then its pager is refreshed inside Service.GetService with RightMode,
        /// szTypeID, an empty Return and MenID.
        /// </summary>
        private void Refresh(string typeid, TabPage tab = null)
        {
            TreeNode node = this.Form.tree.SelectedNode;
            if (null == node) return;
            HashObject treeData = node.Data as HashObject;
            TabPage tabPage = new TabPage();
            if (null == tab)
                tabPage = this.Form.tab.SelectedTab;
            else
                tabPage = tab;
            IHashObject dataobj = new HashObject();
            dataobj["RightMode"] = tabPage.ModuleTag;
            dataobj["szTypeID"] = typeid;
            dataobj["Return"] = string.Empty;
            dataobj["MenID"] = treeData.GetValue<string>("menid", string.Empty);
            // ModuleTag picks the grid: P is GridPtype, B is GridBtype and A is GridAccount. The
            // same mapping recurs in the handlers below.
            switch (tabPage.ModuleTag.ToString())
            {
                case "P":
                    this.Form.GridPtype.Clear();
                    break;
                case "B":
                    this.Form.GridBtype.Clear();
                    break;
                case "A":
                    this.Form.GridAccount.Clear();
                    break;
            }
            this.Service.GetService(() =>
            {
                switch (tabPage.ModuleTag.ToString())
                {
                    case "P":
                        this.Form.GridPtype.Pager.Refresh(dataobj);
                        break;
                    case "B":
                        this.Form.GridBtype.Pager.Refresh(dataobj);
                        break;
                    case "A":
                        this.Form.GridAccount.Pager.Refresh(dataobj);
                        break;
                }
            });
        }

        #endregion
        #endregion

        /// <summary>
        /// 单击权限列表设置权限
        /// </summary>
        internal void DoCellClick(object sender, DataGridCellClickEventArgs e)
        {
            if (!e.IsLeftClick) return;
            XWGrid grid = sender as XWGrid;
            // Only clicks on the rstatename column toggle a right; clicks on other columns are
            // ignored.
            if (e.Column.DataField != "rstatename") return;
            TreeNode node = this.Form.tree.SelectedNode;
            if (null == node) return;
            HashObject treeData = node.Data as HashObject;//menid menname 
            // Role 00000 is treated as the super user and cannot be changed.
            if (treeData.GetValue<string>("menid", string.Empty) == "00000")
            {
                GraspMessageBox.Show("不能修改超级用户权限！");
                return;
            }
            TabPage tabPage = this.Form.tab.SelectedTab;
            IHashObject selectRowData = e.RowData as HashObject;
            IHashObject dataObject = new HashObject();
            dataObject["RightMode"] = tabPage.ModuleTag.ToString();
            dataObject["MenID"] = treeData.GetValue<string>("menid", string.Empty);
            // The row's id column is the lower-cased tag plus typeid, so tab B reads btypeid and
            // tab A reads atypeid.
            dataObject["szTypeID"] = selectRowData[tabPage.ModuleTag.ToLower() + "typeid"].ToString();
            // Toggles the right: rstate 2 becomes 0, while 0, 1 or a missing value (default 1)
            // becomes 2.
            dataObject["RState"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? 0 : 2;
            base.Service.SetBaseRight(dataObject, (rs) =>
            {
                // The row changes only when the server returns more than zero, so a zero result
                // leaves the row as it was. Both lines below read the old rstate: an old 2 gives
                // an empty name and 0, and anything else gives ★ and 2.
                if (rs > 0)
                {
                    selectRowData["rstatename"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? string.Empty : "★";
                    selectRowData["rstate"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? 0 : 2;
                    grid.ModifyRowData(e.RowIndex, selectRowData, true);
                }
            });
        }
        #region 单击选择（删除）

        /// <summary>
        /// Toggles the selected row of the current tab like DoCellClick does. It checks for role
        /// 00000 through UIUtils.CheckError, and writes the new state into the row without waiting
        /// for the SetBaseRight result.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            TreeNode node = this.Form.tree.SelectedNode;
            if (null == node) return;
            HashObject treeData = node.Data as HashObject;
            string menid = treeData.GetValue<string>("menid", string.Empty);
            UIUtils.CheckError(menid == "00000", "不能修改超级用户权限！");
            TabPage tabPage = this.Form.tab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
            }
            int n = grid.SelectedRowIndex;
            // Without a selected row there is nothing to change.
            if (n == -1)
            {
                return;
            }
            int rstate = grid.GetRowData(n).GetValue<int>("rstate");
            // 0 or 1 becomes 2 and any other value becomes 0; for example rstate 2 gives 0, and
            // the row's star is cleared.
            rstate = rstate == 0 || rstate == 1 ? 2 : 0;
            IHashObject dataObject = new HashObject();
            dataObject["RightMode"] = tabPage.ModuleTag;
            dataObject["MenID"] = menid;
            dataObject["szTypeID"] = grid.GetRowData(n).GetValue<string>(tabPage.ModuleTag.ToLower() + "typeid");
            dataObject["RState"] = rstate;
            base.Service.SetBaseRight(dataObject, (result) => { });
            IHashObject d = grid.GetRowData(n);
            d["rstate"] = rstate;
            d["rstatename"] = rstate == 0 ? string.Empty : "★";
            grid.ModifyRowData(n, d, true);
        }

        internal void DoAllSelect(object sender, EventArgs e)
        {
            this.SelectAll(2);
        }
        internal void DoClear(object sender, EventArgs e)
        {
            this.SelectAll(0);
        }

        /// <summary>
        /// Sets every row now loaded in the current grid to flag: 2 from DoAllSelect, 0 from
        /// DoClear. Rows already at flag are skipped, so only changed rows get a SetBaseRight call.
        /// A row with rstate 1 differs from both flags and is sent either way. Each row is updated
        /// locally right after its call, without waiting for the result.
        /// </summary>
        private void SelectAll(int flag)
        {
            TreeNode node = this.Form.tree.SelectedNode;
            if (null == node) return;
            HashObject treeData = node.Data as HashObject;
            string menid = treeData.GetValue<string>("menid", string.Empty);
            UIUtils.CheckError(menid == "00000", "不能修改超级用户权限！");
            TabPage tabPage = this.Form.tab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
            }
            for (int i = 0; i < grid.RowCount; i++)
            {
                if (grid.GetRowData(i).GetValue<int>("rstate") != flag)
                {
                    IHashObject dataObject = new HashObject();
                    dataObject["RightMode"] = tabPage.ModuleTag;
                    dataObject["MenID"] = menid;
                    dataObject["szTypeID"] = grid.GetRowData(i).GetValue<string>(tabPage.ModuleTag.ToLower() + "typeid");
                    dataObject["RState"] = flag;
                    base.Service.SetBaseRight(dataObject, (result) => { });
                    IHashObject d = grid.GetRowData(i);
                    d["rstate"] = flag;
                    d["rstatename"] = flag == 0 ? string.Empty : "★";
                    grid.ModifyRowData(i, d, true);
                }
            }
        }
        #endregion

        /// <summary>
        /// The same button closes the form at the top level. After a drill-down it reads 返回 and
        /// instead reloads the level above, which CloseCilck works out.
        /// </summary>
        internal void DoClose(object sender, EventArgs e)
        {
            if (this.Form.btnclose.Text == "返回(C)")
            {
                Refresh(this.CloseCilck());
            }
            else
            {
                this.Form.Close();
            }
        }
        /// <summary>
        /// 双击修改
        /// </summary>
        internal void DoGridDoubleClike(object sender, EventArgs e)
        {
            // Drills into the selected row. The row's id is passed with searchBase and codeBase to
            // IsSonNuber. When that reports true, the grid reloads with the id as parent, and the
            // button turns to 返回 so DoClose can climb back.
            string searchBase = string.Empty;
            string codeBase = string.Empty;
            TabPage tabPage = this.Form.tab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    searchBase = "ptype";
                    codeBase = "ptypeid";
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    searchBase = "btype";
                    codeBase = "btypeid";
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    searchBase = "atype";
                    codeBase = "atypeid";
                    break;
            }
            int selectIndex = grid.SelectedRowIndex;
            string code = grid.GetRowData(selectIndex).GetValue<string>(tabPage.ModuleTag.ToLower() + "typeid");
            string parid = grid.GetRowData(selectIndex).GetValue<string>("parid");
            this.Service.IsSonNuber(code, searchBase, codeBase,
                result =>
                {
                    if (result)
                    {
                        // Pauses before reloading the children of the row itself.
                        System.Threading.Thread.Sleep(500);
                        if (parid == string.Empty)
                            parid = "0";
                        // The captured tabPage is passed so the reload goes to the tab that was
                        // double-clicked, even if the selected tab changed before the callback.
                        this.Refresh(code, tabPage);
                    }
                    UIUtils.CheckError(!result, "数据库中没有符合要求的数据");
                    this.Form.btnclose.Text = "返回(C)";
                });
        }
        #region 关闭(返回)
        /// <summary>
        /// Returns the parent id for the level above the one shown, based on the parid of the
        /// selected row or the first row. Going up one level usually trims the last five characters
        /// off parid; the button text is updated to match.
        /// </summary>
        private string CloseCilck()
        {
            TabPage tabPage = this.Form.tab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
            }
            int idex = grid.SelectedRowIndex;
            // With no selection the first row is used, since all rows on one level share a parid;
            // an empty grid counts as the top level's "00000" and so goes back to the top.
            IHashObject row = grid.GetRowData(idex == -1 ? 0 : idex);
            string parid = row == null ? "00000" : row.GetValue<string>("parid");
            // The A tab has its own rules. Parid 00000 or 00001 goes to 0, the top. Any other
            // five-character id and the two listed ten-character ids go to 00000. Other ids lose
            // their last five characters, so 0000200001 becomes 00002.
            if (tabPage.ModuleTag == "A")
            {
                if (parid == "00000" || parid == "00001")
                {
                    parid = "0";
                }
                else if ((parid.Length == 5 && parid != "00000") || parid == "0000100003" || parid == "0000100004")
                {
                    parid = "00000";
                }
                else
                {
                    parid = parid.Substring(0, parid.Length - 5);
                }
            }
            else
            {
                // On other tabs, a five-character parid other than 00000 goes to 00000. Ten or
                // more characters lose the last five, so 0000100002 becomes 00001. Anything else,
                // such as 00000 itself, goes to 0.
                if (parid.Length == 5 && parid != "00000")
                {
                    parid = "00000";
                }
                else if (parid.Length >= 10)
                {
                    parid = parid.Substring(0, parid.Length - 5);
                }
                else
                {
                    parid = "0";
                }
            }
            // At 0 or root the button offers 关闭 again; any other level keeps 返回.
            this.Form.btnclose.Text = (parid == "0" || parid == "root") ? "关闭(C)" : "返回(C)";
            return parid;
        }
        #endregion

        /// <summary>
        /// 页面切换
        /// </summary>
        internal void OnPageChange(object sender, EventArgs e)
        {
            // Reloads the newly selected tab at the level its grid last showed. That level is the
            // first row's parid, or 0 when the grid is empty. The button then reads 关闭 at the top
            // level and 返回 otherwise.
            string parid = string.Empty;
            TabPage tabPage = this.Form.tab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
            }
            // TabName shows the tab caption, which the 查看 and 关闭 log entries include.
            this.Form.TabName.Text = tabPage.Caption;
            int t = grid.RowCount;
            if (t > 0)
            {
                parid = grid.GetRowData(0).GetValue<string>("parid");
                Refresh(parid, null);
            }
            else
            {
                Refresh("0", null);
            }
            this.Form.btnclose.Text = (parid == "0" || parid == "root" || string.IsNullOrEmpty(parid)) ? "关闭(C)" : "返回(C)";
        }
        #region 帮助
        /// <summary>
        /// 系统帮助
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens help for this form, using the form title as the key.
            CarpaClient.HelpOcx help = new CarpaClient.HelpOcx();
            help.UseHelpChm(this.Form.Title);
        }
        #endregion
        /// <summary>
        /// Escape acts like the close button: it climbs one level while the button reads 返回 and
        /// closes the form otherwise.
        /// </summary>
        internal void OnCloseESC(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.DoClose(sender, e);
            }
        }

        /// <summary>
        /// Logs a 关闭 entry, paired with the 查看 entry written in Initialize.
        /// </summary>
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BusinessComm.WriteLog(Form.Title + " - (" + Form.TabName.Text + ")", "关闭", "", 0);
        }

        public PosAccreditRightAction(PosAccreditRightForm form)
            : base(form)
        { }
        public PosAccreditRightAction(): base()
        {
        }
        protected override PosAccreditRightForm CreateForm()
        {
            // The form layout comes from the Base/PosAccreditRight.gaml markup.
            return GamlReader.LoadForm<PosAccreditRightForm>("Base/PosAccreditRight.gaml");
        }
    }
}
