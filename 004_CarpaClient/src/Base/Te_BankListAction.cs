/*
 * Backs the bank list page. Initialize enables the add, edit and delete buttons and the print and
 * export options from separate Limit flags. Add, edit, double-click and view all go through
 * DoAddOrEdit, which stores a type code in the params and opens Te_BankEditAction modally. Delete
 * asks for confirmation, sends only the row id to DoDeleted and, on a result of 1, removes the row
 * from the grid without a full reload.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Base { 
    /// <summary>
    /// 开户银行Page action。
    /// </summary>
    public class Te_BankListAction : PageAction<Te_BankListForm, CarpaServer.Base.Proxy.Te_BankListServiceProxy> {

        public Te_BankListAction(Te_BankListForm form) : base(form) {
        }

        public Te_BankListAction() {
        }

        protected override Te_BankListForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Te_BankListForm>("Base/Te_BankList.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            
            // Each button follows its own permission flag. Grid export uses the same flag as list
            // export.
            Form.btnAddNew.IsEnabled = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_MODIFY;
            Form.btnDelete.IsEnabled = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_DEL;
            
            base.Form.Te_BankList.AllowPrint = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_PRINT;
            base.Form.Te_BankList.AllowExport = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_EXPORT;
            base.Form.grid.AllowExport = Limit.LIMIT_TELLER__FINANCIALINSTITUTION_EXPORT;           
        }

        /// <summary>
        /// 添加/编辑
        /// </summary>
        /// <param name="data">参数</param>
        /// <param name="type">1添加/3编辑/4查看</param>
        public void DoAddOrEdit(IHashObject data, int type)
        {
            // The type codes are 1 for add, 3 for edit and 4 for view, stored under "type" for the
            // edit page to read.
            data["type"] = type;
            PageAction action = ObjFty.New< Te_BankEditAction>();
            action.PageParams = data;
            action.ExecuteModal();

            // For edit (3) the page reloads only when the edit form raises Ok. Add (1) and view
            // (4) pass the grid and action to doClosedRefreshPage.
            if (type == 3)
            {
                action.Form.Ok += (sender1, e1) =>
                {
                    Form.grid.Pager.RefreshPage();
                };
            }
            else
            {
                new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
            }
        }

        internal void doAdd(object sender, System.EventArgs e) {
            IHashObject selectedData = Form.grid.SelectedRowData;
            HashObject hoParam = new HashObject();
            // The new record's usercode comes from BaseUtilsClient.AutoNumber applied to the
            // selected row's usercode. With no row selected it is an empty string.
            hoParam["usercode"] = selectedData == null ? "" : BaseUtilsClient.AutoNumber(selectedData["usercode"].ToString());
            DoAddOrEdit(hoParam,1);
        }

        internal void doEdit(object sender, System.EventArgs e) {
            IHashObject selectedData = Form.grid.SelectedRowData;
            if (selectedData == null) {
                return;
            }
            DoAddOrEdit(selectedData,3);
        }

        internal void doDelete(object sender, System.EventArgs e) {
            IHashObject selectedData = Form.grid.SelectedRowData;
            if (selectedData == null) {
                return;
            }
            // The row index is captured before the dialog, so the row removed later is the one
            // selected when delete was clicked.
            int index = Form.grid.SelectedRowIndex;
            HashObject par = new HashObject();
            par["id"] = selectedData["id"];    
            MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", () => {
                Service.DoDeleted(par, delegate(int result) {
                    // Only a result of 1 counts as success. Any other value shows nothing and
                    // leaves the row in the grid.
                    if (result == 1) {
                        MessageBox.Show("信息删除成功！", delegate() {
                            Form.grid.DeleteRow(index, delegate {
                                // When removing the row empties the current layer, the grid steps
                                // back to the previous layer and reloads the page.
                                if (Form.grid.RecordCount == 0) {
                                    Form.grid.PrevLayer();
                                    Form.grid.Pager.RefreshPage();
                                }
                            });
                        });
                    }
                });
            });
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            IHashObject selectedData = Form.grid.SelectedRowData;
            if (selectedData == null) {
                return;
            }
            // The hint reads the currently selected row, not e.RowData. A system row (issys 1)
            // wins over a used row (isused 1), and any other row gets the double-click hint.
            if (selectedData.GetValue<int>("issys") == 1) {
                // 系统预置数据不允许删除
                e.Hint = "系统预置数据,不允许删除！";
            } else if (selectedData.GetValue<int>("isused") == 1) {
                // 已经使用的数据,不允许删除
                e.Hint = "该信息已经使用,只能查看！";
            } else {
                e.Hint = "鼠标双击可以编辑该信息";
            }
        }

        internal void RowDoubleClick(object sender, System.EventArgs e) {
            IHashObject selectedData = Form.grid.SelectedRowData;
            if (selectedData == null) {
                return;
            }
            // Without modify permission a double-click opens the view mode (4). With it, the row
            // opens for editing (3).
            if (!Limit.LIMIT_TELLER__FINANCIALINSTITUTION_MODIFY)
             {
                DoAddOrEdit(selectedData, 4);   //打开查看网页
             }
            else
             {
             DoAddOrEdit(selectedData,3);
             }
        }
    }
}
