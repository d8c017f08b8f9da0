/*
 * Edits which product types a franchiser may handle. A tree lists franchisers from ServerContext
 * "TreeDataSource", and the grid lists product types for the selected one, loaded through Refresh
 * with its menid and a parent type id. A grant is stored as rstate, 2 for granted (shown as a star
 * in rstatename) and 0 for cleared, and each change goes to SetFranchiserPtypeRight keyed by menid
 * and ptypeid. Double-clicking a row drills into its children, and the close button's text then
 * records whether DoClose should go up a level or close the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    public class FranchiserPtypeAction : PageAction<FranchiserPtypeForm, FranchiserPtypeServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // Sizes follow the host size minus fixed margins; e.g. a host 900 high gives a tree
            // 680 high and a grid 700 high.
            Size size = UIUtils.ApplicationHostSize;
            base.Form.tree.Height = size.Height - 220;
            base.Form.Grid.Height = size.Height - 200;
            base.Form.Grid.Width = size.Width - 200;
            base.Form.Grid.AllowBaseInfoFilter = false;
            base.Form.Grid.AllowExport = false;
            base.Form.Grid.AllowFilter = false;
            this.TreeBind();
            ReportCommon.SetReportMode(base.Form.Grid, ArchivesEntryReportType.Default);
        }

        public FranchiserPtypeAction(FranchiserPtypeForm form)
            : base(form)
        {
        }

        public FranchiserPtypeAction()
        {
        }

        protected override FranchiserPtypeForm CreateForm()
        {
            return GamlReader.LoadForm<FranchiserPtypeForm>("Other/FranchiserPtype.gaml");
        }
        #endregion

        #region 绑定事件
        #region  按钮及菜单项点击事件

        internal void DoCellClick(object sender, DataGridCellClickEventArgs e)
        {
            if (!e.IsLeftClick)
            {
                return;
            }
            // Only a left click in the star column toggles a grant; other cells do nothing here.
            if (e.Column.DataField !="rstatename")
            {
                return;
            }
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null)
            {
                return;
            }
            HashObject obj2 = node.Data as HashObject;
            IHashObject selectRowData = e.RowData as HashObject;
            IHashObject obj4 = new HashObject();
            // menid comes from the HashObject that TreeBind stored on the node.
            obj4["menid"] = obj2.GetValue<string>("menid", string.Empty);
            obj4["sztypeid"] = selectRowData.GetValue<string>("ptypeid", string.Empty);
            // Toggle rule: a stored 2 becomes 0, and anything else (0, 1, or missing, which
            // defaults to 1) becomes 2.
            obj4["rstate"] = (selectRowData.GetValue<int>("rstate", 1) == 2) ? 0 : 2;
            base.Service.SetFranchiserPtypeRight(obj4, delegate(int rs)
            {
                if (rs > 0)
                {
                    // rstatename is computed from the old rstate before the next statement flips
                    // it, so swapping them would invert the star; e.g. old 2 gives an empty name,
                    // then rstate becomes 0.
                    selectRowData["rstatename"] = (selectRowData.GetValue<int>("rstate", 1) == 2) ? string.Empty : "★";
                    selectRowData["rstate"] = (selectRowData.GetValue<int>("rstate", 1) == 2) ? 0 : 2;
                    // The local row changes only when the server returns a positive count.
                    base.Form.Grid.ModifyRowData(e.RowIndex, selectRowData, true);
                }
            });
        }



        internal void DoGridDoubleClike(object sender, EventArgs e)
        {
            var typeid = base.Form.Grid.SelectedRowData.GetValue<string>("ptypeid");
            var parid = base.Form.Grid.SelectedRowData.GetValue<string>("parid");
            // The server reports whether this type has children; only then does the grid reload
            // one level down under the clicked ptypeid.
            base.Service.IsSonNuber(typeid, result =>
            {
                if (result)
                {
                    System.Threading.Thread.Sleep(500);
                    if (parid == string.Empty)
                    {
                        parid = "0";
                    }
                    this.Refresh(typeid);
                }
                UIUtils.CheckError(!result, "数据库中没有符合要求的数据");
                // This label is what DoClose checks to go back up a level instead of closing.
                base.Form.btnclose.Text = "返回(C)";
            });
        }
        internal void DoSelect(object sender, EventArgs e)
        {
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null)
            {
                return;
            }
            HashObject obj2 = node.Data as HashObject;
            string menid = obj2.GetValue<string>("menid", string.Empty);

            // The index is captured so the callback edits the row that was selected at click time.
            int rowIndex = base.Form.Grid.SelectedRowIndex;
            if (rowIndex == -1)
            {
                return;
            }
            int sstate = base.Form.Grid.GetRowData(rowIndex).GetValue<int>("rstate");
            // Same toggle as the cell click: 0 or 1 becomes 2, and any other value becomes 0.
            sstate = (sstate == 0 || sstate == 1) ? 2 : 0;
            IHashObject paras = new HashObject();
            paras["menid"] = menid;
            paras["sztypeid"] = base.Form.Grid.GetRowData(rowIndex).GetValue<string>("ptypeid");
            paras["rstate"] = sstate;
            base.Service.SetFranchiserPtypeRight(paras, delegate(int result)
            {
                // The callback's result is not inspected; the row takes the new state once the
                // callback runs.
                IHashObject data = base.Form.Grid.GetRowData(rowIndex);
                data["rstate"] = sstate;
                data["rstatename"] = (sstate == 0) ? string.Empty : "★";
                base.Form.Grid.ModifyRowData(rowIndex, data, true);
            });
        }
        internal void DoAllSelect(object sender, EventArgs e)
        {
            // 2 grants every row that differs; DoClear passes 0 to clear them.
            this.SelectAll(2);
        }

        internal void DoClear(object sender, EventArgs e)
        {
            this.SelectAll(0);
        }
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx ocx = new HelpOcx();
            // Help is looked up by the form title.
            ocx.UseHelpChm(base.Form.Title);
        }
        //关闭，返回一级
        internal void DoClose(object sender, EventArgs e)
        {
            // The button text serves as the navigation state: the return label means a child level
            // is shown.
            if (base.Form.btnclose.Text == "返回(C)")
            {
                this.Refresh(this.CloseCilck());
            }
            else
            {
                base.Form.Close();
            }
        }

        internal void OnCloseESC(object sender, KeyEventArgs e)
        {
            // Escape behaves like the close button, so it also steps back a level when drilled in.
            if (e.Key == Key.Escape)
            {
                this.DoClose(sender, e);
            }
        }
        #endregion
        internal void DoTreeChange(object sender, EventArgs e)
        {
            // Choosing another franchiser starts again from the top level, "0".
            this.Refresh("0");
        }
        #endregion

        #region 共用方法
        //初始化树
        private void TreeBind()
        {
            IList liTree = base.ServerContext["TreeDataSource"] as IList;
            TreeNodeCollection treeNodeDataSource = new TreeNodeCollection();
            var nodes = treeNodeDataSource;
            // Each item becomes an expanded node whose Data keeps the whole HashObject, which
            // later handlers read menid from.
            foreach (HashObject item in liTree)
            {
                var node = new TreeNode();
                node.IsExpanded = true;
                node.Text = item.GetValue<string>("menname", string.Empty);
                node.Data = item;
                nodes.Add(node);
            }
            base.Form.tree.UpdateChildNodes(nodes);
        }

        //获取权限
        private void Refresh(string typeid)
        {
            // Without a selected franchiser, nothing is loaded.
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null)
            {
                return;
            }
            HashObject obj2 = node.Data as HashObject;
            IHashObject parames = new HashObject();
            string menName = obj2.GetValue<string>("menname", string.Empty);
            parames["menid"] = obj2.GetValue<string>("menid", string.Empty);
            parames["sztypeid"] = typeid;
            base.Form.SelectMen.Text = "选择的加盟店：" + menName;
            // At the top level there is nothing to return to, so the button goes back to closing.
            if (typeid == "0")
            {
                base.Form.btnclose.Text = "关闭(C)";
            }
            
            // The pager runs the query with these parameters.
            base.Form.Grid.Pager.Refresh(parames);
        }
        #endregion

        #region 窗体关闭
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Writes a log entry with the form title each time the form closes.
            BusinessComm.WriteLog(base.Form.Title, "关闭");
        }
        #endregion

        #region 返回上一级
        private string CloseCilck()
        {
            int index = base.Form.Grid.SelectedRowIndex;
            // With no selection the first row is used, since all rows on one level share a parid;
            // an empty grid counts as the top level's "00000" and so goes back to the top.
            IHashObject row = base.Form.Grid.GetRowData(index == -1 ? 0 : index);
            string parid = row == null ? "00000" : row.GetValue<string>("parid");
            //原parid长度=5，且不能是00000
            if (parid.Length == 5 && parid != "00000")
            {
                // Ids grow by five characters per level: a 5-character id other than "00000" is a
                // first-level child, so its parent is "00000".
                parid = "00000";
            }
            else if (parid.Length >= 10)
            {
                // E.g. "0000100002" drops its last five characters to give "00001".
                parid = parid.Substring(0, parid.Length - 5);
            }
            else
            {
                // Anything else, including "00000" itself, goes to "0", the top level that Refresh
                // treats as closing.
                parid = "0";
            }
            // Only "0" or "root" counts as the top and shows the close label; e.g. "00000" still
            // shows the return label.
            base.Form.btnclose.Text = (parid == "0" || parid == "root") ? "关闭(C)" : "返回(C)";
            return parid;
        }
        #endregion

        #region 全选、全清
        private void SelectAll(int flag)
        {
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null)
            {
                // Without a selected franchiser, no rows are changed.
                return;
            }
            HashObject obj2 = node.Data as HashObject;
            string menid = obj2.GetValue<string>("menid", string.Empty);
            for (int i = 0; i < base.Form.Grid.RowCount; i++)
            {
                // Rows already at the target state are skipped, so only changed rows cause a
                // server call.
                if (base.Form.Grid.GetRowData(i).GetValue<int>("rstate")!=flag)
                {
                    IHashObject paras = new HashObject();
                    paras["menid"] = menid;
                    paras["sztypeid"] = base.Form.Grid.GetRowData(i).GetValue<string>("ptypeid");
                    paras["rstate"] = flag;
                    // Each row is saved by its own call with no callback, and the grid row is
                    // updated right away rather than after the server answers.
                    base.Service.SetFranchiserPtypeRight(paras);
                    IHashObject data = base.Form.Grid.GetRowData(i);
                    data["rstate"] = flag;
                    data["rstatename"] = (flag == 0) ? string.Empty : "★";
                    base.Form.Grid.ModifyRowData(i, data, true);
                }
            }
        }
        #endregion
         
    }
}
