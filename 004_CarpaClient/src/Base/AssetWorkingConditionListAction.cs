///<summary>
///固定资产使用情况
///</summary>
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    /// <summary>
    /// List page for asset working-condition records. Initialize turns the user's LIMIT_FIXED_USED
    /// limits into export, print and button states. The add, edit and delete handlers open
    /// AssetWorkingConditionEditAction or call the service, then refresh the grid.
    /// </summary>
    public class AssetWorkingConditionListAction : PageAction<AssetWorkingConditionListForm, AssetWorkingConditionListServiceProxy>
    {
        public AssetWorkingConditionListAction(AssetWorkingConditionListForm form)
            : base(form)
        {
        }

        public AssetWorkingConditionListAction()
        {
        }

        protected override AssetWorkingConditionListForm CreateForm()
        {
            // The layout comes from this gaml file, so grid, btnAddNew, btnEdit, btnDelete and
            // AssetWorkingCondition used below must exist in it.
            return GamlReader.LoadForm<AssetWorkingConditionListForm>("Base/AssetWorkingConditionList.gaml");
        }

        #region ---双击---
        public override void Initialize()
        {
            // base.Initialize runs first, before any control on Form is touched below.
            base.Initialize();
            //取得用户权限
            Form.AssetWorkingCondition.AllowExport = Limit.LIMIT_FIXED_USED_EXPORT;
            Form.AssetWorkingCondition.AllowPrint = Limit.LIMIT_FIXED_USED_PRINT;
            //隐藏表格功能
            Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_USED_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_USED_MODIFY;
            Form.btnDelete.IsEnabled = Limit.LIMIT_FIXED_USED_DEL;
            Form.grid.AllowExport = Limit.LIMIT_FIXED_USED_EXPORT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The `as` cast gives null for a row that is not a HashObject, so such rows and empty
            // rows get no hint.
            IHashObject data = e.RowData as HashObject;
            if (data == null || data.Count == 0)
                return;
            // The hint is shown only to users who may modify, the same limit doDoubleClick checks
            // before it opens the editor.
            if (Limit.LIMIT_FIXED_USED_MODIFY)
                e.Hint = "鼠标双击可以编辑该信息";
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDoubleClick(object sender, EventArgs e)
        {
            // Without the modify limit a double click does nothing at all.
            if (!Limit.LIMIT_FIXED_USED_MODIFY)
                return;
            doEdit(sender, e);
        }
        #endregion

        #region ---增删改操作---
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssetWorkingConditionEditAction));
            // A type of 1 tells the edit page it is opened for a new record; doEdit passes 2 for
            // editing.
            pageAction.PageParams["type"] = 1;
            pageAction.ExecuteModal();//调用模态窗体打开
            
            // This runs after the modal call returns, and ActionFormEvent is handed the grid
            // together with the dialog's action.
            new ActionFormEvent().doClosedRefreshPage(Form.grid, pageAction);
         }
        /// <summary>
        /// 修改信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected or the row is empty.
            if (rowData == null || rowData.Count == 0)
                return;
            // The selected row object itself becomes PageParams, so the type flag is written into
            // that row's data.
            rowData["type"] = 2;  //编辑打开
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssetWorkingConditionEditAction));
            pageAction.PageParams = rowData;
            pageAction.ExecuteModal();//调用模态窗体打开
            // The handler is attached to the dialog form's Ok event and reloads the current grid
            // page when it fires.
            pageAction.Form.Ok += (sender1, e1) =>
            {
                Form.grid.Pager.RefreshPage();
            };
        }
        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
                return;
            // The index is captured now because the chained callbacks below run later.
            int index = Form.grid.SelectedRowIndex;
            
            // The steps are chained through callbacks: in-use check, user confirmation, server
            // delete, success message, then removal of the row from the grid.
            Service.AssetWorkingConditionIsBusy(rowData, (result) =>
            {
                // A result of 1 is passed as the error condition, together with the in-use
                // message.
                UIUtils.CheckError(result == 1, "该基本信息正在使用，不能删除！");
                MessageBoxConfirm.ConfirmOk("请慎重确认是否要删除该条信息？\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", () =>
                {
                    Service.DoDeleted(rowData, (ret) =>
                    {
                        // A return value of -1 is passed as the failure condition.
                        UIUtils.CheckError(ret == -1, "信息删除失败！");
                        MessageBox.Show("信息删除成功！", () =>
                        {
                            Form.grid.DeleteRow(index, () =>
                            {
                                // If removing the row empties the layer, the grid moves up one
                                // layer and reloads that page.
                                if (Form.grid.RecordCount == 0)
                                {
                                    Form.grid.PrevLayer();
                                    Form.grid.Pager.RefreshPage();
                                }
                            });
                        });
                    });
                });
            });


        }
        #endregion
    }
}
