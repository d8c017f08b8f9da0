/*
 * Drives a BOM-list page with three linked views: a tree of list categories (BomTree), a grid of
 * the lists in the selected category, and a tree of component products for the selected grid row.
 * The category tree is rebuilt from a flat server list on every load, and BOMTreeLoad restores the
 * selection by bmtypeid, which reloads the grid; selecting a grid row then rebuilds the product
 * tree. Category moves, reorders and deletes go through server calls whose callbacks write a log
 * entry and refresh the tree. The Chk box switches the grid between one category and all lists,
 * and each add, copy, modify or delete dialog refreshes whichever view is active when it closes.
 * IsUpDown is shared between the reorder callback and the tree selection handler.
 */
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using System.Security.Cryptography;
using Carpa.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Other
{
    public class BomBillAction : PageAction<BomBillForm, BomBillServiceProxy>
    {

        /// <summary>
        /// Reset to 0 in DoLoading; no other code here reads or changes it.
        /// </summary>
        int BomPtypeTreeCount = 0;
		/// <summary>
		/// Set back to 0 before each list dialog is opened; no code here reads it.
		/// </summary>
		int FirstExpand = 0;
		/// <summary>
		/// Raised by the reorder callback so the next OnBomTreeSelectionChanged skips one grid
		/// reload, then cleared by that handler.
		/// </summary>
		bool IsUpDown = false;

		/// <summary>
		/// Wires the event handlers that are not bound from the page layout: lazy expansion of the
		/// product tree, drag and drop inside the category tree, and pruning of the grid's popup
		/// menu.
		/// </summary>
		public override void Initialize()
		{
            base.Initialize();
            Form.BomPtypeTree.TreeNodeToggleExpanded += DoBomPtypeTreeTreeNodeToggleExpanded;
            ((UIElement)Form.BomTree).AllowDrop = true;
            Form.BomTree.TreeNodeDrop += new System.EventHandler<TreeNodeDropEventArgs>(DoBomTreeTreeNodeDrop);
            Form.BomTree.TreeNodeBeginDrag += new EventHandler<TreeNodeBeginDragEventArgs>(DoBomTreeTreeNodeBeginDrag);
            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoGridPopopMenuLoaded);
            ((DataGrid)Form.Grid).PagerShowAll = true;
		}

        /// <summary>
        /// Removes the "显示字段" entry from the grid's context menu each time the menu is built.
        /// </summary>
        void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Walks backward so that RemoveAt does not shift items that are still to be checked;
            // the loop stops before index 0.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem item = e.PopupMenu.Items[i] as MenuItem;
                if (item.Text.Trim() == "显示字段")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Clears e.Cancel for every category except "全部清单", so those can be dragged; for "全部清单"
        /// the flag is left as the event delivered it.
        /// </summary>
        void DoBomTreeTreeNodeBeginDrag(object sender, TreeNodeBeginDragEventArgs e)
        {
            if (e.Node.Text != "全部清单")
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Moves a category under the drop target. The dragged node is taken as the tree's selected
        /// node, and the move is refused when the deepest level in its subtree would pass 4.
        /// </summary>
        private void DoBomTreeTreeNodeDrop(object sender, TreeNodeDropEventArgs e)
        {
            e.Action = TreeNodeDropAction.Move;
            e.Cancel = false;
            TreeNode node = Form.BomTree.SelectedNode;
            if (node == null)
            {
                UIUtils.CheckAlert(true, "搬移失败,请重试！");
                BOMTreeLoad(null, 0);
                return;
            }
            string BOMtypeID = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            if (node == null) return;
            TreeNode PTargetNode = e.TargetNode;//这个是搬移过去的那个节点
            if (PTargetNode == null) return;
            string PBOMtypeID = (PTargetNode.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            // Level of the deepest descendant after the move: the subtree's depth below the node,
            // plus the target's level, plus one. Example: node at level 2 whose deepest leaf is at
            // level 3, dropped on a level 1 target, gives 3 - 2 + 1 + 1 = 3, which is allowed; the
            // same node dropped on a level 3 target gives 5 and is refused.
            int newLevel = GetChildLevel(node) - (node.Data as IHashObject).GetValue("leveal", 0) + (PTargetNode.Data as IHashObject).GetValue("leveal", 0) + 1;
            if (newLevel > 4)
            {
                UIUtils.CheckAlert(true, "搬移后清单类别将超过最大层数限制，不能搬移！");
                e.Cancel = true;
                return;
            }
            // Mode "P" asks the server to re-parent ChildId under ParID.
            IHashObject hq = new HashObject();
            hq["Mode"] = "P";
            hq["ParID"] = PBOMtypeID;
            hq["ChildId"] = BOMtypeID;
            Service.OrderBomBillType(hq, delegate(int result)
                {
                    // Any nonzero result means the move was refused, so no levels are written and
                    // the tree is reloaded as the server holds it.
                    if (result != 0) { BOMTreeLoad(node, 0); return; }
                    // On success the moved node sits one level below the target. Its children get
                    // one level more, and UpdateTreeLevel pushes this down the subtree. Each
                    // change is written to the server and also to the node's data.
                    int childLevel = (PTargetNode.Data as IHashObject).GetValue("leveal", 0) + 1;
                    string BomTypeID = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
                    Service.UpdateLeveal(BomTypeID, childLevel);
                    (node.Data as IHashObject)["leveal"] = childLevel;
                    UpdateTreeLevel(node, childLevel + 1);
                    CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "搬移清单类别", "", 0);
                    // The rebuilt tree gets new node objects; the moved category is found again by
                    // its bmtypeid.
                    BOMTreeLoad(node, 0);
                });
        }

        /// <summary>
        /// Gives every descendant of node a level that depends on its depth: direct children get
        /// leveal, grandchildren leveal + 1, and so on. Each node costs one UpdateLeveal call.
        /// Example: called with 3 on a node with child A and grandchild B sets A to 3 and B to 4.
        /// </summary>
        private void UpdateTreeLevel(TreeNode node, int leveal)
        {
            foreach (TreeNode n in node.ChildNodes)
            {
                string BomTypeID = (n.Data as IHashObject).GetValue("bmtypeid", string.Empty);
                if (n.HasChildren)
                {
                    Service.UpdateLeveal(BomTypeID, leveal);
                    (n.Data as IHashObject)["leveal"] = leveal;
                    UpdateTreeLevel(n, leveal + 1);
                }
                else
                {
                    Service.UpdateLeveal(BomTypeID, leveal);
                    (n.Data as IHashObject)["leveal"] = leveal;
                }
            }
        }

        /// <summary>
        /// Returns the largest "leveal" among all descendant leaves. A node with no children
        /// returns its own level.
        /// </summary>
        private int GetChildLevel(TreeNode node)
        {
            // Starts at 0, so the result is the largest level among the leaves (or the node's own
            // level), never a negative value.
            int childLevel = 0;
            if (node.HasChildren)
            {
                foreach (TreeNode n in node.ChildNodes)
                {
                    if (n.HasChildren)
                    {
                        childLevel = System.Math.Max(childLevel, GetChildLevel(n));
                    }
                    else
                    {
                        childLevel = System.Math.Max(childLevel, (n.Data as IHashObject).GetValue("leveal", 0));
                    }
                }
            }
            else
            {
                childLevel = (node.Data as IHashObject).GetValue("leveal", 0);
            }
            return childLevel;
        }

        /// <summary>
        /// Runs as the page loads: it adds the grid columns but loads no rows; rows come once a
        /// category is selected.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            BomPtypeTreeCount = 0;
            BOMGridLoad();
        }

        /// <summary>
        /// Fetches the whole category list, rebuilds the tree from it, then selects FouceNode by
        /// bmtypeid (or the first root when it is null) and loads that category's grid at rowindex.
        /// All of this happens in the server callback.
        /// </summary>
        void BOMTreeLoad(TreeNode FouceNode, int rowindex)
        {
            Service.GetBomTreeDataSource(delegate(IList result)
            {
            TreeNodeCollection collection = GetCollectionFromList(result);
            Form.BomTree.DataSource = collection;
            SetBOMTreeFouce(Form.BomTree.ChildNodes, FouceNode, rowindex);
            });
        }

        /// <summary>
        /// The old FouceNode object is not part of the rebuilt tree, so the match is made by
        /// comparing bmtypeid. Every branch is searched, including the rest after a match. If no
        /// node matches, nothing is selected and the grid is not reloaded.
        /// </summary>
        void SetBOMTreeFouce(TreeNodeCollection DataSource, TreeNode FouceNode, int rowindex)
        {
            if (FouceNode == null)
            {
                // With no focus node, the first root is selected and its grid is loaded.
                if (Form.BomTree.ChildNodes.Count > 0)
                {
                    Form.BomTree.ChildNodes[0].IsChecked = true;
                    Form.BomTree.SelectedNode = Form.BomTree.ChildNodes[0];
                    string bmtypeid = (Form.BomTree.ChildNodes[0].Data as IHashObject).GetValue("bmtypeid", string.Empty);
                    LoadBomGridData(bmtypeid, rowindex, "");
                }
            }
            else
            {
                foreach (TreeNode n in DataSource)
                {
                    string bmtypeid = (n.Data as IHashObject).GetValue("bmtypeid", string.Empty);
                    string newbmtypeid = (FouceNode.Data as IHashObject).GetValue("bmtypeid", string.Empty);

                    if (newbmtypeid == bmtypeid)
                    {
                        n.IsChecked = true;
                        Form.BomTree.SelectedNode = n;
                        LoadBomGridData(bmtypeid, rowindex, "");
                    }
                    if (n.ChildNodes.Count > 0)
                    {
                        SetBOMTreeFouce(n.ChildNodes, FouceNode, rowindex);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the grid for the newly selected category at row 0. Right after a reorder, the
        /// one selection change that the callback causes consumes IsUpDown and keeps the grid as it
        /// was.
        /// </summary>
        internal void OnBomTreeSelectionChanged(object sender, System.EventArgs e)
        {
            TreeNode tn = (TreeNode)Form.BomTree.SelectedNode;
            if (tn == null)
            {
                return;
            }
            string bmtypeid = (tn.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            if (IsUpDown == true)
            {
                IsUpDown = false;
                return;
            }
            LoadBomGridData(bmtypeid, 0, "");
        }

        /// <summary>
        /// Turns the flat server rows into a tree: roots are rows whose parid is "0", and the
        /// children of each node are rows whose parid equals its bmtypeid. The list is emptied of
        /// every row that gets placed, so the caller's list is changed. Returns null for a null
        /// list.
        /// </summary>
        private TreeNodeCollection GetCollectionFromList(IList list)
        {
            TreeNodeCollection collection = null;
            if (list == null) { return collection; }
            collection = CollectRootNode(list);
            foreach (TreeNode treeNode in collection)
            {
                AddSubNode(treeNode, list);
            }
            return collection;
        }

        /// <summary>
        /// Depth-first: builds and fills each child before attaching the children to treeNode. A
        /// node that has children is marked expanded, so the whole tree opens fully.
        /// </summary>
        private void AddSubNode(TreeNode treeNode, IList list)
        {
            TreeNodeCollection sameLevelNodeCollection = GetSameLevelNodes(((IHashObject)treeNode.Data)["bmtypeid"].ToString(), list, null);
            foreach (TreeNode tn in sameLevelNodeCollection)
            {
                AddSubNode(tn, list);
            }
            if (sameLevelNodeCollection.Count > 0)
            {
                treeNode.IsExpanded = true;
            }
            treeNode.UpdateChildNodes(sameLevelNodeCollection);
        }
        private TreeNodeCollection CollectRootNode(IList list)
        {
            TreeNodeCollection collection = new TreeNodeCollection();
            return GetSameLevelNodes("0", list, collection);
        }

        /// <summary>
        /// Takes out of list the rows whose parid equals parentId and wraps each in a node labelled
        /// by bmfullname. When collection is given, the nodes are added to it as well.
        /// </summary>
        private TreeNodeCollection GetSameLevelNodes(string parentId, IList list, TreeNodeCollection collection)
        {
            TreeNodeCollection sameLevelNodeCollection = new TreeNodeCollection();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data = (IHashObject)list[i];
                if (string.Equals(data.GetValue("parid", string.Empty), parentId))
                {
                    TreeNode treeNode = new TreeNode { Text = data.GetValue("bmfullname", string.Empty), Data = data };
                    if (collection != null)
                    {
                        collection.Add(treeNode);
                    }
                    sameLevelNodeCollection.Add(treeNode);
                    // Removing a matched row means each row can be placed under at most one
                    // parent, and later searches scan fewer rows. The i-- keeps the row that moved
                    // into slot i from being skipped.
                    list.RemoveAt(i);
                    i--;
                }
            }
            if (sameLevelNodeCollection.Count > 1)
            {
                sameLevelNodeCollection = SortTreeNode(sameLevelNodeCollection);
            }
            return sameLevelNodeCollection;
        }

        /// <summary>
        /// Exchange sort by ascending rowindex, done in place on Nodes: for each slot i, any later
        /// node with a smaller rowindex is swapped in. Example: rowindex values 3, 1, 2 become 1,
        /// 3, 2 after i = 0 and 1, 2, 3 after i = 1.
        /// </summary>
        private TreeNodeCollection SortTreeNode(TreeNodeCollection Nodes)
        {
            for (int i = 0; i < Nodes.Count; i++)
            {
                for (int j = i + 1; j < Nodes.Count; j++)
                {
                    if (((IHashObject)Nodes[i].Data).GetValue("rowindex", 0) > ((IHashObject)Nodes[j].Data).GetValue("rowindex", 0))
                    {
                        TreeNode tn = Nodes[i];
                        Nodes[i] = Nodes[j];
                        Nodes[j] = tn;
                    }
                }
            }
            return Nodes;
        }

        /// <summary>
        /// Moves the selected category one place up among its siblings. "全部清单" and nodes with no
        /// upper sibling or no parent are left where they are.
        /// </summary>
        internal void BomTreeUp(object sender, System.EventArgs e)
        {
            TreeNode node = Form.BomTree.SelectedNode;
            if (node == null)
            {
                return;
            }
            if (node.Text == "全部清单")
            {
                return;
            }
            TreeNode Nnode = GetNearNode("up", node);
            if (Nnode == null)
            {
                return;
            }
            UpDownNode(node, Nnode, true);
        }
        /// <summary>
        /// 交换节点
        /// </summary>
        private void UpDownNode(TreeNode node, TreeNode Nnode, bool Up)
        {
            // Siblings always share a parent when they come from GetNearNode; this guard only
            // returns early for nodes that are not siblings.
            if (node.ParentNode != Nnode.ParentNode)
            {
                return;
            }

            TreeNode Pnode = node.ParentNode;
            string Nbomtypeid = (Nnode.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            string bmtypeid = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            IHashObject hq = new HashObject();
            // Mode "R" asks the server to reorder ChildId against its neighbour ParID. Only after
            // the server returns 0 is the same swap made locally, so the order shown follows the
            // server.
            hq["Mode"] = "R";
            hq["ParID"] = Nbomtypeid;
            hq["ChildId"] = bmtypeid;
            Service.OrderBomBillType(hq, delegate(int result)
            {
                // Raised before the result is checked, so it is set whether or not the server
                // accepted the swap.
                IsUpDown = true;
                if (result != 0) { return; }
                int i;
                if (Up == true)
                {
                    // Up: take the upper neighbour out and put it at node's old index. Example:
                    // children [A, B, C] with B moving up give i = 1, then [B, C], then [B, A, C].
                    i = Pnode.ChildNodes.IndexOf(node);
                    Pnode.ChildNodes.Remove(Nnode);
                    Pnode.ChildNodes.Insert(i, Nnode);
                    Pnode.UpdateChildNodes(Pnode.ChildNodes);
                    node.IsChecked = true;
                    Form.BomTree.SelectedNode = node;
                    CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "上移清单类别", "", 0);
                }
                else
                {
                    // Down: take node out and put it at the lower neighbour's old index. Example:
                    // [A, B, C] with B moving down give i = 2, then [A, C], then [A, C, B].
                    i = Pnode.ChildNodes.IndexOf(Nnode);
                    Pnode.ChildNodes.Remove(node);
                    Pnode.ChildNodes.Insert(i, node);
                    Pnode.UpdateChildNodes(Pnode.ChildNodes);
                    node.IsChecked = true;
                    Form.BomTree.SelectedNode = node;
                    CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "下移清单类别", "", 0);
                }
            });
        }

        /// <summary>
        /// Mirror of BomTreeUp: moves the selected category one place down among its siblings when
        /// a lower sibling exists.
        /// </summary>
        internal void BomTreeDown(object sender, System.EventArgs e)
        {
            TreeNode node = Form.BomTree.SelectedNode;
            if (node == null)
            {
                return;
            }
            if (node.Text == "全部清单")
            {
                return;
            }
            TreeNode Nnode = GetNearNode("down", node);
            if (Nnode == null)
            {
                return;
            }
            UpDownNode(node, Nnode, false);
        }

        /// <summary>
        /// Opens the category dialog in New mode with the selected node as the parent; with nothing
        /// selected, the first root is used. When the dialog's Ok fires, the tree is reloaded with
        /// focus on that parent.
        /// </summary>
        internal void BomTreeAdd(object sender, System.EventArgs e)
        {
            TreeNode node = Form.BomTree.SelectedNode;
            if (node == null)
            {
                node = Form.BomTree.ChildNodes[0];
            }
            string text = node.Text;

            IHashObject hq = new HashObject();
            hq["NodeName"] = (node.Data as IHashObject).GetValue("bmfullname", string.Empty);
            hq["NodeID"] = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            hq["BomTreeStatus"] = BomTreeStatus.New;
            BomTreeAction bomTreeAction = new BomTreeAction();
            bomTreeAction.PageParams = hq;
            bomTreeAction.ExecuteModal();
            bomTreeAction.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
                {
                    BOMTreeLoad(node, 0);
                    CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "新增清单类别", "", 0);
                });
        }

        /// <summary>
        /// Opens the category dialog in Modify mode for the selected node and reloads the tree with
        /// it focused after Ok. The "全部清单" node is refused through UIUtils.CheckError.
        /// </summary>
        internal void BomTreeMod(object sender, System.EventArgs e)
        {
            TreeNode node = Form.BomTree.SelectedNode;
            if (node == null)
            {
                return;
            }
            string text = node.Text;
            UIUtils.CheckError(text == "全部清单", "此节点为系统默认节点，不能修改！");
            IHashObject hq = new HashObject();
            hq["NodeName"] = (node.Data as IHashObject).GetValue("bmfullname", string.Empty);
            hq["NodeID"] = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
            hq["BomTreeStatus"] = BomTreeStatus.Modify;
            BomTreeAction bomTreeAction = new BomTreeAction();
            bomTreeAction.PageParams = hq;
            bomTreeAction.ExecuteModal();
            bomTreeAction.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
            {
                BOMTreeLoad(node, 0);
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "修改清单类别", "", 0);
            });
        }

        /// <summary>
        /// After the user confirms, sends a Mode "D" save for the selected category. The codes -3
        /// (the category holds lists), -4 (it has subcategories) and -5 (it is already gone) each
        /// get a message. The tree is then reloaded with focus on the parent, because the deleted
        /// node will not be found again.
        /// </summary>
        internal void BomTreeDel(object sender, System.EventArgs e)
        {
            TreeNode node = Form.BomTree.SelectedNode;
            if (node == null)
            {
                return;
            }
            // Taken before the confirmation, because the node may no longer be in the tree when
            // the callback runs. For a root category this is null, so the reload selects the first
            // root.
            TreeNode paridNode = node.ParentNode;
            string text = node.Text;
            UIUtils.CheckError(text == "全部清单", "此节点为系统默认节点，不能删除！");
            GraspMessageBox.Confirm(string.Format("您确定要删除该清单类别吗？", text), delegate(bool ask)
            {
                if (ask)
                {
                    IHashObject ret = new HashObject();
                    string bmtypeid = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
                    BomTreeServiceProxy bts = new BomTreeServiceProxy();
                    IHashObject hq = new HashObject {
                        {"Mode","D"},
                        {"BmID",bmtypeid},
                        {"ParID",0},
                        {"BMUserCode",""},
                        {"BMfullname",""}
                    };
                    bts.SaveBomTree(hq, delegate(int result)
                    {
                        UIUtils.CheckError(result == -3, "该类别下有BOM清单,不能删除！");
                        UIUtils.CheckError(result == -4, string.Format("清单类别：【{0}】存在子类，不能删除！",text));
                        UIUtils.CheckError(result == -5, string.Format("清单类别：【{0}】不存在或者已经被删除！", text));
                        BOMTreeLoad(paridNode, 0);
                        CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "删除清单类别", "", 0);
                    });
                }
            });
        }

        //得到最近的节点
        private TreeNode GetNearNode(string type, TreeNode node)
        {
            // Returns the sibling just above ("up") or just below (any other type, compared
            // case-insensitively) node. Returns null for root nodes and at either end of the
            // sibling list.
            int ind = 0;
            TreeNode ParentNode = node.ParentNode;
            if (ParentNode == null)
            {
                return null;
            }
            int currindex = ParentNode.ChildNodes.IndexOf(node);
            ind = type.ToLower() == "up" ? currindex - 1 : currindex + 1;
            if (ind < 0 || ind > ParentNode.ChildNodes.Count - 1)
            {
                return null;
            }
            return ParentNode.ChildNodes[ind];
        }

        /// <summary>
        /// Adds the grid columns: name, number, category, parent product number and name, a product
        /// picker bound to ptypeid, and quantity. Each call appends the full set again.
        /// </summary>
        void BOMGridLoad()
        {
            Column Columnn = HHColumn.TextColumn("清单名称", "bomfullname", true, true, System.Windows.HorizontalAlignment.Left);
            Columnn.Width = new DataGridLength(75);
            Form.Grid.Columns.Add(Columnn);

            Column Column = HHColumn.TextColumn("清单编号", "bomusercode", true, true, System.Windows.HorizontalAlignment.Left);
            Column.Width = new DataGridLength(75);
            Form.Grid.Columns.Add(Column);

            Column Column02 = HHColumn.TextColumn("所属类别", "bmfullname", true, true, System.Windows.HorizontalAlignment.Left);
            Column02.Width = new DataGridLength(75);
            Form.Grid.Columns.Add(Column02);

            Column Column03 = HHColumn.TextColumn("父商品编号", "pusercode", true, true, System.Windows.HorizontalAlignment.Left);
            Column03.Width = new DataGridLength(82);
            Form.Grid.Columns.Add(Column03);

            Column Column04 = HHColumn.TextColumn("父商品全名", "pfullname", true, true, System.Windows.HorizontalAlignment.Left);
            Column04.Width = new DataGridLength(82);
            Form.Grid.Columns.Add(Column04);

            XWBaseInfoColumn Column1 = (XWBaseInfoColumn)CarpaClient.Common.HHColumn.PtypeColumn("standard,type","",  "ptypeid", true, false, "父商品", true);
            // The product picker's pusercode and pfullname fields are disabled; those two values
            // appear in their own text columns.
            Column1.DisableFields = "pusercode,pfullname";
            Form.Grid.Columns.Add(Column1);

            Column Column2 = CarpaClient.Common.HHColumn.QtyColumn("数量", "qty", true, true);
            Column2.Width = new DataGridLength(63);
            Form.Grid.Columns.Add(Column2);
        }
        /// <summary>
        /// Asks the pager for the lists in BomTypeID (Chk false means the single-category view)
        /// and, in the callback, restores the selected row. Every caller passes Mode "". In that
        /// mode a RowIndexs past the end moves back one row, e.g. 5 with five rows selects row 4.
        /// </summary>
        private void LoadBomGridData(string BomTypeID, int RowIndexs, string Mode)
        {
            IHashObject ret = new HashObject();
            ret["BomTypeID"] = BomTypeID;
            ret["Chk"] = false;

            Form.Grid.Pager.Refresh(ret, delegate
            {
                IList list = Form.Grid.DataSource;
                int i = 0;
                Form.Grid.DataSource = list;
                if (list.Count > 0)
                {
                    if (Mode == "A")
                    {
                        i = RowIndexs;
                    }
                    else
                    {
                        if (RowIndexs < list.Count)
                        {
                            i = RowIndexs;
                        }
                        else
                        {
                            if (RowIndexs - 1 >= 0)
                            {
                                i = RowIndexs - 1;
                            }
                        }
                        Form.Grid.SelectedRowIndex = i;
                    }
                }
            });
        }

        /// <summary>
        /// Rebuilds the product tree for one list: a root labelled PardName with no data, under it
        /// one node per component from GetBomPtypeTreeData, and each component's own children. The
        /// server calls here are synchronous and run one after another.
        /// </summary>
        private void LoadOneBomInfo(string PardName, int vchCode)
        {
            Form.BomPtypeTree.DataSource = null;
            TreeNodeCollection pnode = new TreeNodeCollection();
            TreeNode treeNode = new TreeNode
            {
                Text = PardName,
                Data = null,
                IsExpanded = true
            };
            pnode.Add(treeNode);
            IList list = Service.GetBomPtypeTreeData(vchCode);
            TreeNodeCollection collection = new TreeNodeCollection();
            // i-- then i++ leaves i at 0, and RemoveAt(0) at the end of each pass takes the row
            // out, so the loop handles the rows in order until the list is empty.
            for (int i = 0; i < list.Count; i--, i++)
            {
                IHashObject data = (IHashObject)list[i];
                string ptypeid = data.GetValue("ptypeid",string.Empty);
                int unit = data.GetValue("unit", 0);
                // The label is the product's pfullname from the client cache plus its unit name,
                // e.g. "name-(单位：unit)".
                string Text = string.Format("{0}-(单位：{1})", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname"), ClientBillUtils.GetUnitBaseInfo("name", ptypeid, unit));
                TreeNode treenode2 = new TreeNode
                {
                    Text = Text,
                    Data = data
                };
                // Loading one level ahead lets a component show whether it has children before it
                // is expanded.
                AddBomPtypeSubNode(treenode2);
                collection.Add(treenode2);
                list.RemoveAt(i);
            }
            treeNode.UpdateChildNodes(collection);
            Form.BomPtypeTree.DataSource = pnode;
        }

        /// <summary>
        /// Replaces treeNode's children with a fresh set from the server on every call, so children
        /// added earlier are discarded.
        /// </summary>
        private void AddBomPtypeSubNode(TreeNode treeNode)
        {
            IHashObject NodeData = (IHashObject)treeNode.Data;
            TreeNodeCollection collection = CreateBomPtypeSameLevelNodes(NodeData);
            treeNode.UpdateChildNodes(collection);
        }

        /// <summary>
        /// Builds one node per direct child product of NodeData's ptypeid. It uses the same
        /// front-consuming loop and the same label format as LoadOneBomInfo.
        /// </summary>
        private TreeNodeCollection CreateBomPtypeSameLevelNodes(IHashObject NodeData)
        {
            TreeNodeCollection collection = new TreeNodeCollection();
            string pid = NodeData.GetValue("ptypeid", string.Empty);
            IList list = Service.GetBomPtypeChildTree(pid);
            for (int i = 0; i < list.Count; i--,i++)
            {
                IHashObject data = (IHashObject)list[i];
                string ptypeid = data.GetValue("ptypeid", string.Empty);
                int unit = data.GetValue("unit", 0);
                string Text = string.Format("{0}-(单位：{1})", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname"), ClientBillUtils.GetUnitBaseInfo("name", ptypeid, unit));
                TreeNode treeNode = new TreeNode
                {
                    Text = Text,
                    Data = data
                };
                collection.Add(treeNode);
                list.RemoveAt(i);
            }
            return collection;
        }

        /// <summary>
        /// Only expansion triggers a load; collapsing leaves the nodes as they are.
        /// </summary>
        private void DoBomPtypeTreeTreeNodeToggleExpanded(object sender, TreeNodeToggleExpandedEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.IsExpanded != true)
            {
                return;
            }
            NodeExpand(node);
        }

        /// <summary>
        /// Reloads the expanded node's children and each child's children, keeping the tree one
        /// level ahead of what is shown. The root has no data and returns early, so its components
        /// are not fetched again.
        /// </summary>
        private void NodeExpand(TreeNode node)
        {
            IHashObject ptype = node.Data as IHashObject;
            if (ptype == null)
            {
                return;
            }
            string PID = ptype.GetValue("ptypeid", string.Empty);
            AddBomPtypeSubNode(node);
            foreach (TreeNode Tn in node.ChildNodes)
            {
                AddBomPtypeSubNode(Tn);
            }
            node.IsExpanded = true;
        }

        /// <summary>
        /// After the activation and permission checks (right 705, Add), opens the list input dialog
        /// in Input mode with the selected category preset. When the dialog closes, the list view
        /// or the category tree is reloaded and the row that was selected before is selected again.
        /// </summary>
        internal void DoAdd(object sender, System.EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            CarpaClient.Common.LimitUtils.Limit(705, OperatorLimit.Add);
            FirstExpand = 0; // 初始化首次展开计数器
            TreeNode BomTreeNode = Form.BomTree.SelectedNode;
            int rowindex = Form.Grid.SelectedRowIndex;
            string BomTypeId = string.Empty;
            string BomTreeNmae = string.Empty;
            if (BomTreeNode != null)
            {
                BomTypeId = (BomTreeNode.Data as IHashObject).GetValue<string>("bmtypeid");
                BomTreeNmae = BomTreeNode.Text;
            }
            IHashObject hq = new HashObject();
            hq["ModalResult"] = -1;
            hq["bosState"] = BillOpenState.Input;
            hq["Init_BMTypeid"] = BomTypeId;
            hq["Init_BMTypeNmae"] = BomTreeNmae;
            BombillInputAction act = new BombillInputAction();
            act.PageParams = hq;
            act.ExecuteModal();
            act.Form.Closed += new System.EventHandler(delegate(object sender1, System.EventArgs e1) {
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "新增清单", "", 0);
                if (Form.Chk.IsChecked == true)
                {
                    BomListData(rowindex);
                }
                else
                {
                BOMTreeLoad(BomTreeNode, rowindex);
                }
            });
        }

        /// <summary>
        /// Same flow as DoAdd, but opens the dialog in BOM_Copy mode and passes the selected row's
        /// vchcode as the source. With no row selected, vchcode is 0.
        /// </summary>
        internal void DoCopy(object sender, System.EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            CarpaClient.Common.LimitUtils.Limit(705, OperatorLimit.Add);
            FirstExpand = 0; // 初始化首次展开计数器
            TreeNode BomTreeNode = Form.BomTree.SelectedNode;
            int rowindex = Form.Grid.SelectedRowIndex;
            string BomTypeId = string.Empty;
            string BomTreeNmae = string.Empty;
            if (BomTreeNode != null)
            {
                BomTypeId = (BomTreeNode.Data as IHashObject).GetValue<string>("bmtypeid");
                BomTreeNmae = BomTreeNode.Text;
            }
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null)
            {
                data = new HashObject();
            }
            int vchcode = data.GetValue("vchcode", 0);
            IHashObject hq = new HashObject();
            hq["ModalResult"] = -1;
            hq["bosState"] = BillOpenState.BOM_Copy;
            hq["Init_BMTypeid"] = BomTypeId;
            hq["Init_BMTypeNmae"] = BomTreeNmae;
            hq["vchcode"] = vchcode;
            BombillInputAction act = new BombillInputAction();
            act.PageParams = hq;
            act.ExecuteModal();
            act.Form.Closed += new System.EventHandler(delegate(object sender1, System.EventArgs e1)
            {
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "复制新增清单", "", 0);
                if (Form.Chk.IsChecked == true)
                {
                    BomListData(rowindex);
                }
                else
                {
                    BOMTreeLoad(BomTreeNode, rowindex);
                }
            });
        }

        internal void DoModify(object sender, System.EventArgs e)
        {
            UpdateBomData();
        }

        /// <summary>
        /// Deletes the selected list after confirmation, using Mode "DD" with the list's vchcode as
        /// BmID. The selected row then moves up one (3 becomes 2, 0 stays 0), so the reloaded grid
        /// shows a neighbour of the deleted row.
        /// </summary>
        internal void DoDel(object sender, System.EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            CarpaClient.Common.LimitUtils.Limit(705, OperatorLimit.Modify);
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null) { return; }
            TreeNode node = Form.BomTree.SelectedNode;
            FirstExpand = 0; // 初始化首次展开计数器
            string billNo = data.GetValue("bomfullname", string.Empty);
            int vchcode = data.GetValue("vchcode", 0);
            string nodeNum = (node.Data as IHashObject).GetValue("bomtypeid", string.Empty);
            int rowindex = Form.Grid.SelectedRowIndex;
            string info = string.Format("您确定要删除清单【{0}】", billNo);
            GraspMessageBox.Confirm(info, delegate(bool ask)
            {
                if (ask)
                {
                    // Checked again inside the confirmation, so a list removed elsewhere while the
                    // dialog was open gets a message rather than a second delete.
                    UIUtils.CheckError(Service.IsDeleteBOM(vchcode), "清单已经被删除！");
                    IHashObject hq = new HashObject();
                    hq["Mode"] = "DD";
                    hq["BmID"] = vchcode;
                    hq["ParID"] = "0";
                    hq["BMUserCode"] = "";
                    hq["BMfullname"] = "";
                    Service.EditBomBill(hq, delegate(int result)
                    {
                        CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "删除清单", "", 0);
                        rowindex = rowindex > 0 ? rowindex - 1 : 0;
                        if (Form.Chk.IsChecked == true)
                        {
                            BomListData(rowindex);
                        }
                        else
                        {
                            BOMTreeLoad(node, rowindex);
                        }
                    });
                }
            });
        }

        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            UpdateBomData();
        }
        /// <summary>
        /// Shared by DoModify and DoRowDoubleClick. The dialog opens in Modify mode when right 705
        /// allows modification and in Browse mode otherwise. On close it refreshes the same way as
        /// DoAdd.
        /// </summary>
        private void UpdateBomData()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            BillOpenState state = BillOpenState.Input;
            // The overload with false returns whether the right is granted, and its result chooses
            // the dialog mode.
            state = CarpaClient.Common.LimitUtils.Limit(705, OperatorLimit.Modify, false)
                    ? BillOpenState.Modify : BillOpenState.Browse;
            FirstExpand = 0; // 初始化首次展开计数器
            IHashObject data = Form.Grid.SelectedRowData;
            if (data == null) { return; }
            TreeNode node = Form.BomTree.SelectedNode;
            int rowindex = Form.Grid.SelectedRowIndex;
            int vchcode = data.GetValue("vchcode", 0);
            UIUtils.CheckError(Service.IsDeleteBOM(vchcode), "清单已经被删除！");
            IHashObject hq = new HashObject();
            hq["ModalResult"] = -1;
            hq["bosState"] = state;
            hq["vchcode"] = vchcode;
            BombillInputAction act = new BombillInputAction();
            act.PageParams = hq;
            act.ExecuteModal();
            act.Form.Closed += new System.EventHandler(delegate(object sender1, System.EventArgs e1) {
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "修改清单", "", 0);
                if (Form.Chk.IsChecked == true)
                {
                    BomListData(rowindex);
                }
                else
                {
                    BOMTreeLoad(node, rowindex);
                }
            });
        }

        /// <summary>
        /// Checked: hides the category panel, widens the grid and product tree to 700, and lists
        /// all lists. Unchecked: restores the panel and the 500 width and reloads the selected
        /// category, or stops when nothing is selected.
        /// </summary>
        internal void DoChkChange(object sender, System.EventArgs e)
        {
            if (Form.Chk.IsChecked == true)
            {
                BomListData(0);
            }
            else
            {
                Form.BomPanle.IsVisible = true;
                Form.Grid.Width = 500;
                Form.BomPtypeTree.Width = 500;
                TreeNode node = Form.BomTree.SelectedNode;
                if (node == null)
                {
                    return;
                }
                string bmtypeid = (node.Data as IHashObject).GetValue("bmtypeid", string.Empty);
                LoadBomGridData(bmtypeid, 0, "");
            }
        }

        /// <summary>
        /// Lists every BOM list (empty BomTypeID, Chk true) in the widened layout, then selects row
        /// rows after the pager returns.
        /// </summary>
        private void BomListData(int rows)
        {
            Form.BomPanle.IsVisible = false;
            Form.Grid.Width = 700;
            Form.BomPtypeTree.Width = 700;
            IHashObject hq = new HashObject();
            hq["BomTypeID"] = "";
            hq["Chk"] = true;
            Form.Grid.Pager.Refresh(hq, () => { Form.Grid.SelectedRowIndex = rows; });
        }


        /// <summary>
        /// Each grid row change rebuilds the product tree, labelled with the parent product's name
        /// and unit1. With no row, the tree gets an empty root and the rows returned for vchcode 0.
        /// </summary>
        internal void DoRowSelectionChanged(object sender, System.EventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            if (data != null)
            {
                int vchcode = data.GetValue("vchcode", 0);
                string pname = string.Format("{0}-(单位：{1})", data.GetValue("pfullname", string.Empty), data.GetValue("unit1", string.Empty));
                LoadOneBomInfo(pname, vchcode);
            }
            else
            {
                LoadOneBomInfo("", 0);
            }
        }

        internal void DoHelp(object sender, System.EventArgs e)
        {
            CarpaClient.HelpOcx ocx = new CarpaClient.HelpOcx();
            ocx.UseHelpChm("BOM清单");
        }

        /// <summary>
        /// First tree load; with no focus node, the first root category is selected and its lists
        /// are shown.
        /// </summary>
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            BOMTreeLoad(null,0);
        }

        public BomBillAction(BomBillForm form) : base(form) { }

        public BomBillAction() { }
    
        /// <summary>
        /// The page layout is read from "Other/BomBill.gaml".
        /// </summary>
        protected override BomBillForm CreateForm()
        {
            return GamlReader.LoadForm<BomBillForm>("Other/BomBill.gaml");
        }
    }
}
