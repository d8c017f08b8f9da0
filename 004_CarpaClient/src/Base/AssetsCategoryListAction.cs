/*
 * Lists asset categories in a paged grid and opens modal editors to add, copy or edit them, with
 * the buttons, export and print gated by Limit permission flags. AddOrEdit builds the edit
 * screen's parameters from the selected row, a mode number (1 add, 2 copy, 3 edit) and the stype
 * shown on the form, then refreshes the grid once the editor finishes. Deleting asks the service
 * whether the category is in use, then confirms, deletes and removes the row. Changing the stype
 * goes through a condition dialog whose saved data reloads this form.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class AssetsCategoryListAction : PageAction<AssetsCategoryListForm, ZalmeZa.Base.Proxy.AssetsCategoryListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Export permission is applied both to the AssetsCategory element and to the grid
            // itself.
            base.Form.AssetsCategory.AllowExport = Limit.LIMIT_FIXED_TYPE_EXPORT;
            base.Form.AssetsCategory.AllowPrint = Limit.LIMIT_FIXED_TYPE_PRINT;
            base.Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_TYPE_ADD;
            base.Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_TYPE_MODIFY;
            base.Form.btnDelete.IsEnabled = Limit.LIMIT_FIXED_TYPE_DEL;
            base.Form.grid.AllowExport = Limit.LIMIT_FIXED_TYPE_EXPORT;
        }

        /// <summary>
        /// 鼠标移上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var row = e.RowData as HashObject;
            if (row == null || row.Count <= 0) return;
            // The hint appears only on non-empty rows and only with modify permission, matching
            // doDoubleClick, which does nothing without it.
            if (Limit.LIMIT_FIXED_TYPE_MODIFY) e.Hint = "鼠标双击可以编辑该信息";
        }

        /// <summary>
        /// 双击编辑资产类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleClick(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_FIXED_TYPE_MODIFY) return;
            AddOrEdit(3);
        }

        /// <summary>
        /// 新增或编辑资产类别方法
        /// </summary>
        /// <param name="type"></param>
        private void AddOrEdit(int type)
        {
            IHashObject o = (base.Form.grid as DataGrid).SelectedRowData;
            // Edit mode needs a selected non-empty row; add and copy go on without one.
            if (type == 3 && (o == null || o.Count <= 0)) return;

            IHashObject hash = new HashObject();
            // Copy and edit reuse the selected row object itself, so the keys written below land
            // in that row's data; add starts from an empty hash.
            if (o != null && (type == 2 || type == 3)) hash = o;
            // For add and copy, usercode is the selected row's code passed through AutoNumber, or
            // "" when no row is selected; edit keeps the row's own usercode.
            if (type == 1 || type == 2) hash["usercode"] = o == null || o.Count <= 0 ? "" : BaseUtilsClient.AutoNumber(o["usercode"].ToString());

            // The mode number, the stype id and the stype path shown on this form travel to the
            // edit screen in its PageParams.
            hash["type"] = type;
            hash["stypeid"] = this.Form.lblStypeId.Value;
            hash["stypefullname"] = this.Form.typePath.Text;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(AssetsCategoryEditAction));
            action.PageParams = hash;
            action.ExecuteModal();
            // Edit refreshes the current page on the editor's Ok; add and copy leave the refresh
            // to doClosedRefreshPage on the grid.
            if (type == 3)
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    (base.Form.grid as DataGrid).Pager.RefreshPage();
                };
            else new ActionFormEvent().doClosedRefreshPage(base.Form.grid, action);
        }

        /// <summary>
        /// 增加资产类别的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            AddOrEdit(1);
        }

        /// <summary>
        /// 复制资产类别的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReplicate(object sender, EventArgs e)
        {
            AddOrEdit(2);
        }

        /// <summary>
        /// 编辑资产类别的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEdit(object sender, EventArgs e)
        {
            AddOrEdit(3);
        }

        /// <summary>
        /// 删除资产类别的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject obj = (base.Form.grid as DataGrid).SelectedRowData;
            if (obj == null || obj.Count <= 0) return;
            IHashObject par = new HashObject();
            // Only the id is sent, both to the in-use check and to the delete.
            par["id"] = obj["id"];
            // The index is taken before the asynchronous calls, so DeleteRow removes the row that
            // was selected when delete was pressed.
            int index = (base.Form.grid as DataGrid).SelectedRowIndex;
            // Each step runs in the previous one's callback: a result of 1 stops with the in-use
            // message, then confirm, delete (-1 means failure), success message, row removal.
            this.Service.AssetCategoryIsBusy(par, delegate(int result)
            {
                UIUtils.CheckError(result == 1, "该资产类别正在使用，不能删除！");
                MessageBoxConfirm.ConfirmOk("请慎重确认是否要删除该条信息？\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", delegate()
                {
                    this.Service.DoDeleted(par, delegate(int ret1)
                    {
                        UIUtils.CheckError(ret1 == -1, "信息删除失败！");
                        MessageBox.Show("信息删除成功！", delegate()
                            {
                                (base.Form.grid as DataGrid).DeleteRow(index, delegate()
                                {
                                    // 刷新最下一层
                                    if ((base.Form.grid as DataGrid).RecordCount == 0)
                                    {
                                        // When removing the row leaves the layer with no records,
                                        // the grid goes up one layer and reloads its page.
                                        base.Form.grid.PrevLayer();
                                        (base.Form.grid as DataGrid).Pager.RefreshPage();
                                    }
                                });
                            });
                    });
                });
            });
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            IHashObject h = new HashObject();
            h["notre"] = 1;
            AssetsCategoryConditionAction action = ObjectFactory.Create<AssetsCategoryConditionAction>(typeof(AssetsCategoryConditionAction));
            action.PageParams = h;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // On Ok, the dialog's saved data becomes the query for reloading this form at its
                // own Url.
                IHashObject result = action.Form.SaveData(false, true);
                this.Form.Refresh(this.Form.Url, result);
            };
        }

        public AssetsCategoryListAction(AssetsCategoryListForm form)
            : base(form)
        {

        }
        public AssetsCategoryListAction()
        {

        }

        protected override AssetsCategoryListForm CreateForm()
        {
            var p = Galbenia.Windows.Gaml.GamlReader.LoadForm<AssetsCategoryListForm>("Base/AssetsCategoryList.gaml");
            return p;
        }
    }
}
