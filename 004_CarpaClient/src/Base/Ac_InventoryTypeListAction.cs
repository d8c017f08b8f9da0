/*
 * Drives the inventory type list page. Initialize turns buttons, printing and export on or off
 * from permission flags. Each toolbar handler reads the grid's selected row and opens another page
 * with a numeric type code in its parameters. Add, copy, edit and view open
 * Ac_InventoryTypeEditAction modally with type 1, 2, 3 or 4. For copy, edit and view, the selected
 * row's hash object itself is passed, so the type key is written into the grid's own row object.
 * Delete chains asynchronous service calls and dialogs, and adjust accounts opens a details list
 * as an MDI page.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class Ac_InventoryTypeListAction : PageAction<Ac_InventoryTypeListForm, CarpaServer.Base.Proxy.Ac_InventoryTypeListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // Copy also creates a new record, so it uses the same new-record permission as Add.
            Form.btnAdd.IsEnabled = Limit.LIMIT_BASE_INVENTORYTYPE_NEW;
            Form.btnCopy.IsEnabled = Limit.LIMIT_BASE_INVENTORYTYPE_NEW;
            Form.btnEdit.IsEnabled = Limit.LIMIT_BASE_INVENTORYTYPE_MOD;
            Form.btnDelete.IsEnabled = Limit.LIMIT_BASE_INVENTORYTYPE_DEL;
            Form.Ac_InventoryTypeList.AllowPrint = Limit.LIMIT_BASE_INVENTORYTYPE_PRINT;
            Form.Ac_InventoryTypeList.AllowExport = Limit.LIMIT_BASE_INVENTORYTYPE_EXPORT;
            Form.grid.AllowExport = Limit.LIMIT_BASE_INVENTORYTYPE_EXPORT;
            // The adjust accounts button is only visible when SysData.isuseacsystem is set.
            Form.btnAdjustAccounts.IsVisible = SysData.isuseacsystem;
        }

        //新增
        internal void doAdd(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            IHashObject modalParams = new HashObject();
            // The suggested code is derived by BaseUtilsClient.AutoNumber from the selected row's
            // usercode. With no row selected, the code starts empty.
            modalParams["usercode"] = rowData == null ? "" : BaseUtilsClient.AutoNumber(rowData.GetValue<string>("usercode"));
            modalParams["type"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_InventoryTypeEditAction));
            action.PageParams =  modalParams;
            action.ExecuteModal();
            // Refreshes the grid after the modal edit page closes.
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);

        }
        //复制新增   
        internal void doCopy(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            // Copy still works with nothing selected, because it then starts from an empty hash
            // object.
            if (rowData == null) rowData = new HashObject();
            rowData["usercode"] = rowData == null ? "" : BaseUtilsClient.AutoNumber(rowData.GetValue<string>("usercode"));
            // Type 2 marks a copy. The selected row object itself receives the new usercode and
            // type keys.
            rowData["type"] = 2;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_InventoryTypeEditAction));
            action.PageParams = rowData;
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        //编辑
        internal void doEdit(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            // Edit needs a selected row and does nothing otherwise.
            if (rowData == null) return;
            rowData["type"] = 3;//编辑
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_InventoryTypeEditAction));
            action.PageParams = rowData;
            action.ExecuteModal();

            // Reloads the current grid page when the edit form raises Ok.
            action.Form.Ok += (sender1, e1) =>
                {
                    Form.grid.Pager.RefreshPage();
                };
        }
        //删除      
        internal void doDelete(object sender, EventArgs e)
        {
            var item = Form.grid.SelectedRowData; if (item == null) return;
            // Rows with sysrow 1 are system presets. They are rejected before the server is asked
            // whether the record is in use.
            UIUtils.CheckError(item.GetValue<int>("sysrow") == 1, " 系统预制数据,不允许删除！");
            Service.GetIsUsed(item.GetValue<int>("nid"), (isused) =>
            {
                UIUtils.CheckError(isused == 1, "该信息已被使用,不允许删除！");
                // The row index is captured before the confirmation dialog. The row removed later
                // is therefore the one selected when delete was pressed, even if the selection
                // moves while dialogs are open.
                var _gridIndex = Form.grid.SelectedRowIndex;
                MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", () =>
                {
                    Service.doDeleted(item.GetValue<int>("nid"), (result) =>
                    {
                        if (result)
                        {
                            MessageBox.Show("信息删除成功！", () =>
                            {
                                Form.grid.DeleteRow(_gridIndex, () =>
                                {
                                    // When the last row on the page has been removed, the page is
                                    // reloaded from the pager instead of staying empty.
                                    if (Form.grid.RecordCount == 0)
                                    {
                                        Form.grid.Pager.RefreshPage();
                                    }
                                });
                            });
                        }
                        else
                        {
                            MessageBox.Show("信息删除失败!");
                        }
                    });
                });
            });
        }

        internal void doAdjustAccounts(object sender, EventArgs e)
        {
            var item = Form.grid.SelectedRowData;if (item == null) return;
            // Sets stypeid to an empty string on the selected row before the row is handed to the
            // details list.
            item["stypeid"] = "";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_InventoryTypeDetailsListAction));
            action.PageParams = item;
            action.ExecuteMDI();
        }
        //详细
        internal void doView(object sender, EventArgs e)
        {
            var item = Form.grid.SelectedRowData; if (item == null) return;
            // Users with modify permission get the edit mode (type 3) instead of the view mode
            // (type 4).
            if (Limit.LIMIT_BASE_INVENTORYTYPE_MOD) doEdit(sender, e);
            else
            {
                item["type"] = 4;//查看
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_InventoryTypeEditAction));
                action.PageParams = item;
                action.ExecuteModal();
            }
        }

        public Ac_InventoryTypeListAction(Ac_InventoryTypeListForm form)
            : base(form)
        {
        }

        public Ac_InventoryTypeListAction()
        {
        }

        protected override Ac_InventoryTypeListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_InventoryTypeListForm>("Base/Ac_InventoryTypeList.gaml");
        }

    }
}
