/*
 * Shows item categories for the selected stype as a tree, and lists the items of the selected node
 * in a grid. Selecting a node reloads the grid and enables linking and unlinking only for nodes
 * whose attribute is 2. Add, edit and import open modal pages and reload the tree when those pages
 * report Ok. Delete runs its checks before the service call. Linking and unlinking items refresh
 * the grid on success. Every service call and refresh is scoped by Form.stypeid.Value, so changing
 * that value changes which data each action reads or writes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Base {
    public class ItemClassifyAction : PageAction<ItemClassifyForm, ItemClassifyServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            // 定义机构控制参数
            base.Form.btn_Import.IsVisible = SysData.IfSType;
            base.Form.stype.IsVisible = SysData.IfSType;
            // Sizes the panels from the host size; with a 900 by 1200 host, tree and grid get
            // height 640 and the grid gets width 960.
            Size size = UIUtils.ApplicationHostSize;
            base.Form.grid.Height = size.Height - 260;
            base.Form.tree.Height = size.Height - 260;
            base.Form.grid.Width = size.Width - 240;
            SetLimit();
        }

        private void SetLimit() {
            base.Form.btn_Table_Add.IsEnabled = Limit.LIMIT_ITEMTYPE_CLASSIFY_ADDNEW;
            base.Form.btn_Table_Mod.IsEnabled = Limit.LIMIT_ITEMTYPE_CLASSIFY_EDIT;
            base.Form.btn_Table_Del.IsEnabled = Limit.LIMIT_ITEMTYPE_CLASSIFY_DELETE;
            base.Form.btn_Import.IsEnabled = Limit.LIMIT_ITEMTYPE_CLASSIFY_IMPORT;
        }
        #region 新建项目类别
        /// <summary>
        /// With no node selected, the new category gets the parent typeid "00000" and an empty
        /// usercode is passed to AutoNumber.
        /// </summary>
        public void doAdd(object sender, EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ItemClassifyEditAction));
            TreeNode node = base.Form.tree.SelectedNode;
            var data = new HashObject();
            var tTypeid = "00000";
            var usercode = "";
            if (node != null) {
                data = (HashObject)node.Data;
                tTypeid = (string)data["typeid"];
                usercode = (string)data["usercode"];
            }
            var pageParams = new HashObject();
            pageParams["edit"] = 1;
            pageParams["stypeid"] = base.Form.stypeid.Value;
            pageParams["typeid"] = tTypeid;
            action.PageParams = pageParams;
            // The edit page receives "edit" 1 here and 2 from doEdit. The Loaded handler then
            // fills edUserCode with AutoNumber applied to the selected node's usercode.
            action.ExecuteModal();
            action.Form.Loaded += (sender1, e1) => {
                var edit1 = action.Form.FindControl<TextEdit>("edUserCode");
                edit1.Text = BaseUtilsClient.AutoNumber(usercode);
            };

            // When the page reports Ok, the tree is reloaded for the current stypeid so the new
            // node appears.
            action.Form.Ok += (sender1, e1) => {
                var param = new HashObject();
                param["stypeid"] = base.Form.stypeid.Value;
                Service.GetTreeTable(param, treeData => { base.Form.tree.DataSource = treeData; });
            };
        }
        #endregion
        #region 编辑项目类别
        public void doEdit(object sender, EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ItemClassifyEditAction));
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null) {
                MessageBox.Show("未选择项目!");
                return;
            }
            var data = (HashObject)node.Data;
            var tTypeid = data["typeid"];

            var pageParams = new HashObject();
            pageParams["edit"] = 2;
            pageParams["stypeid"] = base.Form.stypeid.Value;
            pageParams["typeid"] = tTypeid;
            // sonnum is passed only in edit mode, copied from the selected node.
            pageParams["sonnum"] = data["sonnum"];
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                var param = new HashObject();
                param["stypeid"] = base.Form.stypeid.Value;
                Service.GetTreeTable(param, treeData => { base.Form.tree.DataSource = treeData; });
            };
        }
        #endregion
        #region 删除项目类别

        /// <summary>
        /// 条件判断是否能够进行删除操作
        /// </summary>
        /// <param name="data"></param>
        private void IfCanProcess(HashObject data, object stypeid) {
            // Nodes with attribute 0 or 1 that still have children cannot be deleted. For example,
            // attribute 1 with sonnum 3 is rejected, while attribute 2 with sonnum 3 skips this
            // rule and goes to CheckItem.
            string msg = "已存在下级目录不能删除";
            UIUtils.CheckError(((data.GetValue<int>("attribute") == 0 || data.GetValue<int>("attribute") == 1) && data.GetValue<int>("sonnum") != 0), msg);
            if (data.GetValue<int>("attribute") == 2)
                CheckItem(data, stypeid);
        }

        /// <summary>
        /// 查询项目类别是否已关联
        /// </summary>
        /// <param name="data"></param> 
        private void CheckItem(HashObject data, object stypeid) {
            string msg = "已关联项目不能删除";
            // The service answers directly, and a true result blocks the delete.
            var b = Service.CheckItem(data.GetValue<string>("typeid"), stypeid.ToString());
            UIUtils.CheckError(b, msg);
        }
        public void doDelete(object sender, EventArgs e) {
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null) {
                MessageBox.Show("未选择项目!");
                return;
            }
            var data = (HashObject)node.Data;
            var typeid = data["typeid"];
            var param = new HashObject();
            param["typeid"] = typeid;
            param["stypeid"] = base.Form.stypeid.Value;
            // The checks run before DeleteItemType is requested.
            IfCanProcess(data, param["stypeid"]);
            // On success the tree is reloaded. On failure only a message is shown and the tree
            // keeps the deleted node.
            Service.DeleteItemType(param, result => {
                if (result) {
                    MessageBox.Show("删除成功");
                    var tparam = new HashObject();
                    tparam["stypeid"] = base.Form.stypeid.Value;
                    Service.GetTreeTable(tparam, treeData => { base.Form.tree.DataSource = treeData; });
                }
                else {
                    MessageBox.Show("删除失败！");
                }
            });
        }
        #endregion
        #region 导入项目
        public void doImport(object sender, EventArgs e) {
            // The tree's DataSource is read as a hash object whose "ChildNodes" is an array; any
            // existing child refuses the import.
            IHashObject celldata = (IHashObject)base.Form.tree.DataSource;
            object[] tree = (object[])celldata["ChildNodes"];
            if (tree.Length > 0) {
                MessageBox.Show("此分支机构已建立分类信息，无法使用导入！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ImportItemTypeAction));
            // Writes into the import page's existing PageParams rather than replacing that object.
            action.PageParams["stypeid"] = base.Form.stypeid.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                var param = new HashObject();
                param["stypeid"] = base.Form.stypeid.Value;
                Service.GetTreeTable(param, treeData => {
                    base.Form.tree.DataSource = treeData;
                });
                // After an import both views reload; the grid is queried with attribute 0 and the
                // current stypeid.
                var gridParam = new HashObject();
                gridParam["stypeid"] = base.Form.stypeid.Value;
                gridParam["attribute"] = 0;
                base.Form.grid.Pager.Refresh(gridParam);
            };
        }
        #endregion

        #region 关联项目
        public void doTreeViewChange(object sender, EventArgs e) {
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null) return;
            var data = (HashObject)node.Data;
            var param = new HashObject();
            // param becomes the node's own data object, so stypeid is added to that node record
            // and the whole record is used as the grid query.
            param = data;
            param["stypeid"] = base.Form.stypeid.Value;
            base.Form.grid.Pager.Refresh(param);
            // Only attribute 2 nodes enable the link and unlink buttons.
            if (data.GetValue<int>("attribute") == 2) {
                base.Form.relevance.IsEnabled = true;
                base.Form.undorelevance.IsEnabled = true;
            }
            else {
                base.Form.relevance.IsEnabled = false;
                base.Form.undorelevance.IsEnabled = false;
            }

        }

        public void doRelevance(object sender, EventArgs e) {
            // The list page is created before the selection check; with no node selected the
            // method returns without opening it.
            ItemListsAction action = ObjectFactory.Create<ItemListsAction>(typeof(ItemListsAction));
            TreeNode node = base.Form.tree.SelectedNode;
            if (node == null) return;
            var data = (HashObject)node.Data;
            var param = new HashObject();
            param["typeid"] = data["typeid"];
            param["stypeid"] = base.Form.stypeid.Value;
            action.PageParams = param;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                // The items chosen on the list page, held in its saveData, are sent to
                // RelevanceItems.
                Service.RelevanceItems(action.saveData, result => {
                    if (result) {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("关联项目成功！", base.Form.grid);
                    }
                    else {
                        MessageBox.Show("关联项目失败！");
                    }

                });
            };
        }

        #endregion
        public void DoTreeNodeRendering(object sender, TreeNodeRenderingEventArgs e) {
            // Every tree node is expanded as it renders.
            e.Node.IsExpanded = true;
        }
        #region 取消关联
        public void doCancelRelevance(object sender, EventArgs e) {
            var rows = base.Form.grid.SelectedItems;
            if (rows.Count == 0) {
                UIUtils.CheckAlert(true, "未选择任何项目！");
                return;
            }
            // Builds a comma-separated id list: rows with nid 5 and 8 give ",5,8", and
            // Substring(1) yields "5,8".
            var nid = string.Empty;
            foreach (IHashObject data in rows) {
                nid = nid + "," + data["nid"];
            }
            IHashObject rowData = new HashObject();
            rowData["nid"] = nid.Substring(1);
            TreeNode node = base.Form.tree.SelectedNode;
            var data1 = (HashObject)node.Data;
            rowData["typeid"] = data1["typeid"];
            //默认机构
            rowData["stypeid"] = base.Form.stypeid.Value;
            // Unlinking waits for user confirmation. The grid refreshes only on success, and a
            // failure shows no message.
            MessageBoxConfirm.ConfirmOk("您确定要将该项目取消关联？", () => {
                Service.CancelRelevance(rowData, result => {
                    if (result) {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("取消关联成功！", base.Form.grid);
                    }
                });
            });
        }
        #endregion
        public void DoRowRendering(object sender, DataGridRowRenderingEventArgs e) {
            IHashObject data = (IHashObject)e.RowData;
            if (data == null) return;
            // Rows with deleted equal to 1 show blue text; every other value, including a missing
            // one read as 0, shows black.
            int deleted = data.GetValue<int>("deleted");
            if (deleted == 1) {
                e.TextColor = "blue";
            }
            else {
                e.TextColor = "black";
            }
        }

        public ItemClassifyAction(ItemClassifyForm form)
            : base(form) { }

        public ItemClassifyAction() { }

        /// <summary>
        /// Loads the form layout from the Base/ItemClassify.gaml resource.
        /// </summary>
        protected override ItemClassifyForm CreateForm() {
            return GamlReader.LoadForm<ItemClassifyForm>("Base/ItemClassify.gaml");
        }
    }
}
