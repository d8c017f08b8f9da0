/*
 * Shows a BOM type tree built from a flat row list that the server context provides under
 * "BomTreeDataSource", and lets the user pick one node. Initialize builds the tree. Rows whose
 * parid is "0" become roots. AddSubNode then attaches, recursively, the rows whose parid equals a
 * node's bmtypeid. GetSameLevelNodes sorts each sibling group by rowindex. Enter, double-click and
 * Confirm take the same path: they store the selected node in ReturnNodeData and call DoOk, and
 * they do nothing if no node is selected.
 */
namespace CarpaClient.Tc
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer;
    using Galbenia.Windows.Common;

    public class BmTypeSelectorAction : PageAction<BmTypeSelectorForm, CarpaServer.Tc.Proxy.BmTypeSelectorServiceProxy>
    {

        /// <summary>
        /// 选择结点的数据
        /// </summary>
        public TreeNode ReturnNodeData { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            // The as-cast yields null when the key holds something other than an IList.
            // GetCollectionFromList then returns null, and the tree gets no data source.
            IList list = this.ServerContext["BomTreeDataSource"] as IList;
            this.BOMTreeLoad(list);
        }

        /// <summary>
        /// 处理Key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBomTreeTreeNodeKeyDown(object sender, TreeNodeKeyDownEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                #region 添加选择事件
                // Only the Enter key acts here, and only when a node is selected.
                TreeNode select = this.Form.BomTree.SelectedNode;
                if (select == null)
                    return;

                this.ReturnNodeData = select;
                this.Form.DoOk(); 
                #endregion
            }
        }

        /// <summary>
        /// 加载Bom树
        /// </summary>
        /// <param name="result">Bom树数据集</param>
        private void BOMTreeLoad(IList result)
        {
            this.Form.BomTree.DataSource = this.GetCollectionFromList(result);
        }

        /// <summary>
        /// 从List结果集得到树根节点集
        /// </summary>
        /// <param name="list">结果集</param>
        /// <returns>树根节点集</returns>
        private TreeNodeCollection GetCollectionFromList(IList list)
        {
            TreeNodeCollection result = null;
            if (list == null)
                return result;

            //先生成结果集中的根节点
            result = this.CollectRootNode(list);

            //递归,对每个根节点,收集其下级,然后收集其下级的下级.......,直到返回的结果集中,没有该节点的下级,也就是该结点为叶子结点
            foreach (TreeNode node in result)
                this.AddSubNode(node, list);

            return result;
        }

        /// <summary>
        /// 查询结点的子结点
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="list"></param>
        private void AddSubNode(TreeNode treeNode, IList list)
        {
            //查询结点的子结点--同级结点
            TreeNodeCollection nodecollection = this.GetSameLevelNodes(((IHashObject)treeNode.Data)["bmtypeid"].ToString(), list, null);

            // Children are completed before this node's UpdateChildNodes call, so each subtree is
            // built depth-first. The rows must form a tree, because a parid chain that leads back
            // to a node makes this recursion never end.
            foreach (TreeNode node in nodecollection)
                this.AddSubNode(node, list);

            if (nodecollection.Count > 0)
            {
                // Only nodes that have children are expanded, so the tree opens fully on load.
                treeNode.IsExpanded = true;
            }

            treeNode.UpdateChildNodes(nodecollection);
        }

        /// <summary>
        /// 手机树节点的根节点
        /// </summary>
        /// <param name="list">结果集</param>
        /// <returns>节点集中树节点的根节点</returns>
        private TreeNodeCollection CollectRootNode(IList list)
        {
            TreeNodeCollection nodes = new TreeNodeCollection();
            // The nodes collection is filled as well, but in list order. The returned, sorted
            // result is the one used.
            return this.GetSameLevelNodes("0", list, nodes);
        }

        /// <summary>
        /// 得到与父ID对应的结点集
        /// </summary>
        /// <param name="parentId">父ID</param>
        /// <param name="list">结果节点集</param>
        /// <param name="collection">当前结果集</param>
        /// <returns>与父ID对应的节点集</returns>
        private TreeNodeCollection GetSameLevelNodes(string parentId, IList list, TreeNodeCollection collection)
        {
            TreeNodeCollection result = new TreeNodeCollection();

            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data = (IHashObject)list[i];
                // Each call scans the whole list, so for n rows the build makes about one full
                // pass per node. A missing parid compares as an empty string and so never matches
                // the root id "0".
                if (string.Equals(data.GetValue<string>("parid", string.Empty), parentId))
                {
                    //创建节点，将查询数据结点数据添加到树节点中
                    TreeNode node = new TreeNode() { Text = data.GetValue<string>("bmfullname", string.Empty), Data = data };
                    if (collection != null)
                        collection.Add(node);

                    result.Add(node);
                }
            }

            if (result.Count > 1)
            {
                result = SortTreeNode(result);
            }
            return result;
        }

        private TreeNodeCollection SortTreeNode(TreeNodeCollection Nodes)
        {
            for (int i = 0; i < Nodes.Count; i++)
            {
                for (int j = i + 1; j < Nodes.Count; j++)
                {
                    // This is an exchange sort by ascending rowindex, with a missing rowindex
                    // counted as 0. For example, 3,1,2 becomes 1,3,2 after i=0 and 1,2,3 after
                    // i=1.
                    if (((IHashObject)Nodes[i].Data).GetValue<int>("rowindex", 0)>((IHashObject)Nodes[j].Data).GetValue<int>("rowindex", 0))
                    {
                        TreeNode tmpNode=Nodes[i];
                        Nodes[i]=Nodes[j];
                        Nodes[j]=tmpNode;
                    }
                }
            }

            return Nodes;
        }

        /// <summary>
        /// 查询出选中的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirm(object sender, EventArgs e)
        {
            #region 查询数据

            // With no selected node the method returns before DoOk. Otherwise ReturnNodeData is
            // set first, so it holds the choice by the time DoOk runs.
            TreeNode select = this.Form.BomTree.SelectedNode;
            if (select == null)
                return;

            this.ReturnNodeData = select;
            this.Form.DoOk();

            #endregion
        }

        /// <summary>
        /// 查询出选中的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoTreeNodeDoubleClick(object sender, EventArgs e)
        {
            #region 查询数据

            TreeNode select = this.Form.BomTree.SelectedNode;
            if (select == null)
                return;

            this.ReturnNodeData = select;
            this.Form.DoOk();

            #endregion
        }

        public BmTypeSelectorAction(BmTypeSelectorForm form)
            : base(form)
        {
        }

        public BmTypeSelectorAction()
        {
        }

        protected override BmTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BmTypeSelectorForm>("Tc/BmTypeSelector.gaml");
        }
    }
}
