using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Crm.Proxy;
using Galbenia.Windows.Gaml;
using CarpaServer.Crm;
using CarpaClient.Common;
using System.Windows.Browser;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Crm
{
    /// <summary>
    /// Customer list page that adds paging plus export and print permission checks to the customer
    /// add, edit, delete, transfer, share and query actions.
    /// </summary>
    public class CustomerManagementAction : ReportBasePager<CustomerManagementForm, CustomerManagementServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // When the list is empty, the add button receives focus.
            if (Form.grid.RecordCount == 0)
            {
                Form.ActiveControl="add";
            }
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_CRM_CLIENT_MANAGE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_CRM_CLIENT_MANAGE_PRINT;
        }
        public void doModify(object sender, EventArgs e)
        {
            var Pageaction = ObjectFactory.Create<PageAction>(typeof(CustomerAction));
            var param = Form.PageParams;
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            Pageaction.PageParams["type"] = 2;
            // Closed fires whether the dialog was saved or cancelled, so the page always refreshes
            // with the page parameters captured before it opened.
            Pageaction.Form.Closed += new EventHandler((sender1, e1) =>
                {
                    this.Form.grid.Pager.RefreshPage(param);
                });
            Pageaction.PageParams["id"] = Convert.ToInt32(data["id"]);
            Pageaction.ExecuteModal();

        }
        public void doAdd(object sender, EventArgs e)
        {
            var Pageaction = ObjectFactory.Create<PageAction>(typeof(CustomerAction));
            var param = Form.PageParams;
            // Type 1 opens the customer dialog for a new customer; doModify passes type 2 with an
            // id to edit an existing one.
            Pageaction.PageParams["type"] = 1;
            Pageaction.Form.Closed += new EventHandler((sender1, e1) =>
            {
                this.Form.grid.Pager.RefreshPage(param);
            });

            Pageaction.ExecuteModal();
        }

        public void doDelete(object sender, EventArgs e)
        {
            var id = string.Empty;
            var list = this.Form.grid.SelectedItems;
            if (list.Count == 0) return;
            foreach (IHashObject item in list)
            {
                id += item["id"].ToString() + ",";
            }
            // Removes the trailing comma, so ids 3, 7 and 9 become "3,7,9".
            id = id.Length > 0 ? id.Substring(0, id.Length - 1) : id;
            // Only the focused row's index is kept, so the grid removes a single row even when
            // several customers were deleted on the server.
            int index = Form.grid.SelectedRowIndex;
            MessageBoxConfirm.ConfirmOk("是否确定删除?", new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate
            {
                var param = Form.PageParams;
                this.Service.Delete(id, result1 =>
                    {
                        MessageBox.Show("CRM客户删除成功", () =>
                            {
                                // If that removal empties the current page, the grid steps back
                                // one layer.
                                this.Form.grid.DeleteRow(index, () =>
                                    {
                                        if (this.Form.grid.RecordCount == 0)
                                        {
                                            this.Form.grid.PrevLayer();
                                        }
                                    });
                            });

                    }
                );

            }));
        }
        public void doTransfer(object sender, EventArgs e)
        {
            string id = string.Empty;
            var list = this.Form.grid.SelectedItems;
            if (list.Count == 0) return;
            foreach (IHashObject item in list)
            {
                id += item["id"].ToString() + ",";
            }
            id = id.Length > 0 ? id.Substring(0, id.Length - 1) : id;
            var pageaction = ObjectFactory.Create<PageAction>(typeof(TransferAction));
            // The stored search criteria are captured here, so after a transfer the grid refreshes
            // with the current filter.
            var param = (IHashObject)Form.queryParam.Value;
            pageaction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                    this.Form.grid.Pager.RefreshPage(param);
                });
            pageaction.PageParams["id"] = id;
            pageaction.ExecuteModal();
        }
        public void doQuery(object sender, EventArgs e)
        {
            var frmQuery = ObjectFactory.Create<PageAction>(typeof(CustomerQueryAction));
            frmQuery.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender2, e2) =>
            {
                // Query dialog field names differ from the server parameters (areatypeid to area,
                // contact to linkman, linkcomment to comment, dateStart and dateEnd to startDate
                // and endDate); any renamed field must be changed on both sides.
                var result = (HashObject)frmQuery.Form.DataSource;
                IHashObject param = new HashObject();
                param["userCode"] = result["userCode"];
                param["fullName"] = result["fullName"];
                param["area"] = result["areatypeid"];
                param["address"] = result["address"];
                param["tel"] = result["tel"];
                param["linkman"] = result["contact"];
                param["comment"] = result["linkcomment"];
                param["creator"] = result["creator"];
                param["startDate"] = result["dateStart"];
                param["endDate"] = result["dateEnd"];
                // Saved so that doTransfer can refresh with the same filter.
                Form.queryParam.Value = param;
                Form.grid.Pager.Refresh(param);
               
              
            });
            frmQuery.ExecuteModal();
        }
        #region 初始化
        public CustomerManagementAction(CustomerManagementForm form)
            : base(form)
        {
        }
        public CustomerManagementAction()
        {
        }
        protected override CustomerManagementForm CreateForm()
        {
            return GamlReader.LoadForm<CustomerManagementForm>(@"Crm/CustomerManagement.gaml");
        }

        #endregion

        #region 功能
        /// <summary>
        /// When the grid is empty, focus moves to the form first and then to the add button.
        /// </summary>
        public void doFocos(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount == 0)
            {
                Form.Focus();
                Form.add.Focus();
            }
            
        }
        #endregion
        #region 事件响应
        /// <summary>
        /// 共享客户的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShared(object sender, EventArgs e)
        {
            var list = this.Form.grid.SelectedItems;
            if (list.Count == 0) return;
            var pageaction = ObjectFactory.Create<PageAction>(typeof(CRMEtypeSelectorAction));
            pageaction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender2, e2) =>
            {

                // Sends the selected customer rows together with the colleague list the selector
                // dialog leaves in its "list" page parameter.
                this.Service.Shared(list, (ArrayList)pageaction.PageParams["list"], result =>
                    {
                        // Zero counts as success; only a negative result is reported as a failure.
                        if (result >= 0)
                        {
                            MessageBox.Show("共享客户成功！");
                        }
                        else
                        {
                            MessageBox.Show("共享客户失败！");
                        }
                    });
            });
            pageaction.ExecuteModal();
        }
        #endregion
    }
}
