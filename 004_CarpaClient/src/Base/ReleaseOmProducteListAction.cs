/*
 * Moves products between a source grid and a released target grid under a tree of product types.
 * Publishing checks that products are selected and that a leaf type is chosen, reads the optional
 * special price, and sends all of it to the service. Cancelling sends the selected target rows.
 * After a zero result a confirmation is shown, and on OK the target grid reloads for the selected
 * type through PageParams["ptypeclassid"]. Selecting a tree node reloads the target grid the same
 * way.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class ReleaseOmProducteListAction : PageAction<ReleaseOmProducteListForm, ReleaseOmProducteListServiceProxy>
    {
        #region client

        public ReleaseOmProducteListAction(ReleaseOmProducteListForm form)
            : base(form)
        {
        }

        public ReleaseOmProducteListAction()
        {
        }

        protected override ReleaseOmProducteListForm CreateForm()
        {
            return GamlReader.LoadForm<ReleaseOmProducteListForm>("Base/ReleaseOmProducteList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        //发布
        public void doTransfer(object sender, EventArgs e)
        {
            GetDate();
        }

        //获得发布
        void GetDate()
        {
            // Each failed check shows a message and returns, so the service is called only for a
            // selected, childless tree node.
            System.Collections.IList list = this.Form.gridSource.SelectedItems;
            if (list.Count == 0)
            {
                MessageBox.Show("请选择商品");
                return;
            }

            TreeNode node = Form.tree.SelectedNode;

            if (node == null)
            {
                MessageBox.Show("没有商品类型,请先添加类型");
                return;
            }
            TreeNodeCollection childNode = node.ChildNodes;

            // Only leaf types can receive products; a node with any child is refused.
            if (childNode.Count > 0)
            {
                MessageBox.Show("不能选择父节点类型");
                return;
            }

            // Index 1 of the special list turns special pricing on, and then the price text must
            // not be empty.
            if (Form.specal.SelectedIndex == 1)
            {
                UIUtils.CheckError(Form.specalprice.Text == "", "选择了特价商品后价格不能为空");
            }

            string ptypeclassid = (node.Data as HashObject).GetValue<string>("typeid");
            // An empty price becomes 0; decimal.Parse throws on text that is not a number.
            decimal price = Form.specalprice.Text == "" ? 0 : decimal.Parse(Form.specalprice.Text);
            // Any index other than 0 counts as special, e.g. index 1 gives true and index 0 gives
            // false.
            bool specal = Form.specal.SelectedIndex == 0 ? false : true;



            this.Service.GetReleaseOMPtype(list, ptypeclassid, specal, price, result =>
            {
                // Only result 0 leads to the confirmation and refresh; any other result shows
                // nothing here.
                if (result == 0)
                {
                    MessageBox.ConfirmOk("确定发布商品？", () =>
                    {
                        this.PageParams["ptypeclassid"] = (Form.tree.SelectedNode.Data as HashObject).GetValue<string>("typeid");
                        this.Form.gridTarget.Pager.Refresh(this.PageParams);
                    });
                }

            });
        }

        //选择树查询
        public void selectChanged(object sender, EventArgs e)
        {
            // The node's Data is read as a HashObject for its typeid, which becomes the filter the
            // target pager reloads with.
            this.PageParams["ptypeclassid"] = (Form.tree.SelectedNode.Data as HashObject).GetValue<string>("typeid");
            this.Form.gridTarget.Pager.Refresh(this.PageParams);

        }

        //取消发布
        public void doCancel(object sender, EventArgs e)
        {
            System.Collections.IList list = this.Form.gridTarget.SelectedItems;
            if (list.Count == 0)
            {
                MessageBox.Show("请选择商品");
                return;
            }
            // The selected target rows are sent as they are, with no tree or price checks.
            this.Service.CancelReleaseOMPtype(list, result =>
            {
                if (result == 0)
                {
                    MessageBox.ConfirmOk("是否要取消发布？", () =>
                    {
                        this.PageParams["ptypeclassid"] = (Form.tree.SelectedNode.Data as HashObject).GetValue<string>("typeid");
                        this.Form.gridTarget.Pager.Refresh(this.PageParams);
                    });
                }
            });
        }

        #endregion


        public void doChange(object sender, EventArgs e)
        {
            // Each call flips the price box between read-only and editable, so its state depends
            // on how many times this handler has run.
            Form.specalprice.IsReadOnly = !Form.specalprice.IsReadOnly;
        }
    }
}
