/*
 * Runs the balance type maintenance page. Initialization enables the add, copy, edit and delete
 * buttons and the export and print settings from permission flags. Add, copy and edit each open
 * BalanceTypeEditAction as a modal page, with the selected row's data or a derived user code as
 * page parameters. After the modal page, the grid is refreshed: through ActionFormEvent for add
 * and copy, and through a pager refresh that reselects the row for edit. Delete asks for
 * confirmation, calls the service, then removes the row locally and steps back a page when the
 * current page becomes empty.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class BalanceTypeManagmentAction : PageAction<BalanceTypeManagmentForm, BalanceTypeManagmentServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            btnEnable();
        }
        /// <summary>
        /// Each control mirrors one Limit flag. Replicate shares the add-new flag because a copy is
        /// saved as a new record. The export flag is applied to both the BalanceType object and the
        /// grid.
        /// </summary>
        private void btnEnable()
        {
            //添加
            this.Form.btnAdd.IsEnabled = Limit.LIMIT_BALANCETYPE_BASE_ADDNEW;
            this.Form.btnReplicate.IsEnabled = Limit.LIMIT_BALANCETYPE_BASE_ADDNEW;
            //修改
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_BALANCETYPE_BASE_EDIT;
            //删除
            this.Form.btnDeleted.IsEnabled = Limit.LIMIT_BALANCETYPE_BASE_DELETE;
            //导出           
            this.Form.BalanceType.AllowExport = Limit.LIMIT_BALANCETYPE_BASE_EXPORT;//导出按钮
            //打印
            this.Form.BalanceType.AllowPrint = Limit.LIMIT_BALANCETYPE_BASE_PRINT;
            //设置禁止导出按钮
            this.Form.grid.AllowExport = Limit.LIMIT_BALANCETYPE_BASE_EXPORT;
        }
        
        /// <summary>
        /// 表格双击事件
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doRowDbClick(object sender, EventArgs e)
        {
            // Double-clicking with no selected row does nothing; otherwise the edit path runs,
            // which also rejects an empty row.
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            doEdit(sender, e);
        }

        /// <summary>
        /// 设置列值的显示提示
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">鼠标进入行事件类</param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            IHashObject data = e.RowData as HashObject;
            // The isuse value is compared as text, so a stored 1 shows the in-use hint and any
            // other value shows the double-click-to-edit hint.
            if (data["isuse"].ToString() == "1")
            { e.Hint = "此行信息已经使用"; }
            else
                e.Hint = "鼠标双击可以编辑该信息";
        }

        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doAdd(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(BalanceTypeEditAction));
            var data = this.Form.grid.SelectedRowData;
            // With a non-empty selected row, the new page starts from AutoNumber applied to that
            // row's usercode; with no selection it gets an empty code.
            action.PageParams["usercode"] = data != null && data.Count > 0 ? BaseUtilsClient.AutoNumber(data["usercode"].ToString()) : "";
            
            action.ExecuteModal();
            // Refreshes the grid once the modal edit page closes, so a newly added record appears.
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        /// <summary>
        /// 复制按钮事件
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doReplicate(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(BalanceTypeEditAction));         
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data != null && data.Count > 0)
            {
                // The selected row data itself becomes the page parameters after these changes.
                // Removing btid lets the copy be saved as a new record, edittype tells the edit
                // page it is copying, and isuse is reset to 0.
                data["usercode"] = BaseUtilsClient.AutoNumber(data["usercode"].ToString());
                data.Remove("btid");
                data["edittype"] = "copy";
                data["isuse"] = 0;
                action.PageParams = data;
            }
            else
                action.PageParams["usercode"] = "";
            
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        /// <summary>
        /// 修改按钮事件
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doEdit(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(BalanceTypeEditAction));
            IHashObject data = this.Form.grid.SelectedRowData;
            // CheckError gets true when no row or an empty row is selected, and reports the
            // select-data message.
            UIUtils.CheckError(!(data != null && data.Count > 0), "请选择要修改的数据");
            // The index is kept so the same row can be reselected after the page reloads.
            int index = this.Form.grid.SelectedRowIndex;
            data["edittype"] = "edit";
            action.PageParams = data;
            
            action.ExecuteModal();
            // When the edit form raises Ok, the current page is reloaded and the saved index is
            // reselected in the refresh callback.
            action.Form.Ok += (sender1, e1) =>
            {
                 this.Form.grid.Pager.RefreshPage(()=>
                 {
                     this.Form.grid.SetSelectedRowIndex(index);
                 });
            };
        }

        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doDeleted(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;

            UIUtils.CheckError(!(data != null && data.Count > 0), "请选择要删除的数据");

            int index = this.Form.grid.SelectedRowIndex;
            // The row is sent to DoDeleted with type set to 3.
            data["type"] = 3;
            
            // Nothing is sent to the service unless the user confirms.
            MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", () =>
            {
                this.Service.DoDeleted(data, (bool result) => {
                    MessageBox.Show("信息删除成功！", () =>
                    {
                        // After the row is removed locally, a record count of 0 means the deleted
                        // row was the last one on this page, so the grid moves back with PrevLayer
                        // and reloads the pager.
                        this.Form.grid.DeleteRow(index,()=>{
                            if (this.Form.grid.RecordCount == 0)
                            {
                                this.Form.grid.PrevLayer();
                                this.Form.grid.Pager.RefreshPage();
                            }
                        });
                        
                    });
                });
            });
        }

        public BalanceTypeManagmentAction(BalanceTypeManagmentForm form)
            : base(form)
        {

        }

        public BalanceTypeManagmentAction()
        {

        }

        protected override BalanceTypeManagmentForm CreateForm()
        {
            // The form layout is loaded from the Base/BalanceTypeManagment.gaml resource.
            return GamlReader.LoadForm<BalanceTypeManagmentForm>("Base/BalanceTypeManagment.gaml");
        }
    }
}
