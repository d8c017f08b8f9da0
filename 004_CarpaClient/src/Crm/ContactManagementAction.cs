/*
 * Manages contacts in a paged report grid, with add, modify, delete, conditional query and
 * sharing. Add and modify open the contact page modally with a type flag, and after those dialogs
 * close, the current grid page is reloaded with the name kept in queryParam, so the active query
 * survives the edit. The query dialog writes its chosen name back into queryParam, which every
 * later refresh reuses. Delete and share run as chains of asynchronous callbacks: confirm, service
 * call, message, then the grid update. Export and print permissions come from fixed Limit flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Crm.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Crm
{
	/// <summary>
	/// 联系人管理的逻辑处理类
	/// </summary>
    public class ContactManagementAction
        : ReportBasePager<ContactManagementForm, ContactManagementServiceProxy> 
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // When the grid opens empty, focus goes to the add control.
            if (Form.grid.RecordCount == 0)
            {
                Form.ActiveControl = "add";
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // The permission value is read straight from the contact-management export flag in
            // Limit.
            return Limit.LIMIT_CRM_LINKMAN_MANAGE_EXPORT;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // The permission value is read straight from the contact-management print flag in
            // Limit.
            return Limit.LIMIT_CRM_LINKMAN_MANAGE_PRINT;
        }

        /// <summary>
        /// 修改按钮点击事件
        /// 双击datagrid也会调用此方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModify(Object sender, EventArgs e)
        {
            #region 双击datagrid行的处理
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            #endregion
            var popup = ObjectFactory.Create<PageAction>(typeof(ContactAction));
            // type 1 together with the row id opens the contact page for editing; doAdd passes
            // type 0 and no id.
            popup.PageParams["type"] = 1;
            popup.PageParams["id"] = data["id"];
            // The refresh is hooked to Closed, so it runs however the dialog ends and keeps the
            // current name filter from queryParam.
            popup.Form.Closed += (sender1, e1) =>
            {
                IHashObject hob = new HashObject();
                hob["name"] = Form.queryParam.Value;
                Form.grid.Pager.RefreshPage(hob);
            };
            popup.ExecuteModal();
        }

        /// <summary>
        /// 添加按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(Object sender, EventArgs e)
        {
            var popup = ObjectFactory.Create<PageAction>(typeof(ContactAction));
            popup.PageParams["type"] = 0;
            // evu does the same name-filtered page refresh as the modify dialog's Closed handler.
            popup.Form.Closed += evu;
            popup.ExecuteModal();
        }

        /// <summary>
        /// 删除联系人处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(Object sender, EventArgs e)
        {
            var id = string.Empty;
            IList list = Form.grid.SelectedItems;
            if (list.Count == 0) return;//没有选中记录

            foreach (IHashObject ele in list)
            {
                // Builds a comma-joined id list; rows with ids 5 and 9 give "5,9," before the
                // trailing comma is cut to "5,9".
                id += ele["id"].ToString() + ",";
            }
            id = id.Length > 0 ? id.Substring(0, id.Length - 1) : id;
            // The selected index is read now, before the asynchronous confirm and delete, and is
            // the row removed from the grid once the delete succeeds.
            int index = Form.grid.SelectedRowIndex;

            // Order of steps: confirmation, then Service.Delete with the id list, then a success
            // message, then DeleteRow on the grid.
            MessageBoxConfirm.ConfirmOk("是否确定删除此记录?", () =>
            {
                Service.Delete(id, () =>
                {
                    MessageBox.Show("联系人删除成功", () =>
                    {
                        IHashObject hob = new HashObject();
                        hob["name"] = Form.queryParam.Value;
                        Form.grid.DeleteRow(index, () =>
                        {
                            // When deleting leaves this layer with no records, the grid steps back
                            // to the previous layer.
                            if (Form.grid.RecordCount == 0)
                            {
                                Form.grid.PrevLayer();
                            }
                        });
                    });
                });               
            });
        }

        /// <summary>
        /// 条件查询处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(Object sender, EventArgs e)
        {
            var frmQuery = ObjectFactory.Create<PageAction>(typeof(ContactQueryAction));
            frmQuery.Form.Ok += (sender1, e1) =>
            {
                IHashObject hob = new HashObject();
                // The query page returns its values as a hash under PageParams "data"; its name is
                // used both for this refresh and stored in queryParam so later refreshes keep it.
                hob["name"] = ((IHashObject)frmQuery.PageParams["data"])["name"];
                Form.queryParam.Value = ((IHashObject)frmQuery.PageParams["data"])["name"];
                Form.grid.Pager.RefreshPage(hob);
            };
            frmQuery.ExecuteModal();
        }

        /// <summary>
        /// 设置联系人的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRemand(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Shows an edit hint tooltip when the mouse enters a row.
            new SetTipCustomerTraveler("鼠标双击可以编辑该信息").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 查询分享按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShared(Object sender, EventArgs e)
        {
            var list = Form.grid.SelectedItems;
            if (list.Count == 0) return;
            // The selected contacts are captured before the employee selector opens; on OK that
            // selector's PageParams "list" is the list of people they are shared with.
            var pageaction = ObjectFactory.Create<PageAction>(typeof(CRMEtypeSelectorAction));
            pageaction.Form.Ok += (sender2, e2) =>
            {
                Service.Shared(list, (IList)pageaction.PageParams["list"], (result) =>
                {
                    // A service result of zero or more counts as success; any negative value is
                    // reported as failure.
                    if (result >= 0)
                    {
                        MessageBox.Show("共享联系人成功！");
                    }
                    else
                    {
                        MessageBox.Show("共享联系人失败！");
                    }
                });
            };
            pageaction.ExecuteModal();
        }

        /// <summary>
        /// 构造函数，初始化form
        /// </summary>
        /// <param name="form"></param>
        public ContactManagementAction(ContactManagementForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ContactManagementAction()
        {
        }

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override ContactManagementForm CreateForm()
        {
            // The view is built from its GAML definition.
            return GamlReader.LoadForm<ContactManagementForm>("Crm/ContactManagement.gaml");
        }

        /// <summary>
        /// 更新查询条件
        /// </summary>
        /// <param name="sender1"></param>
        /// <param name="e1"></param>
        private void evt(object sender1, EventArgs e1)
        {
            // Reloads the current grid page filtered by the name in queryParam.
            IHashObject hob = new HashObject();
            hob["name"] = Form.queryParam.Value;
            Form.grid.Pager.RefreshPage(hob);
        }

        private void evu(object sender1, EventArgs e1)
        {
            // Reloads the current grid page filtered by the name in queryParam; doAdd attaches
            // this to the contact dialog's Closed event.
            IHashObject hob = new HashObject();
            hob["name"] = Form.queryParam.Value;
            Form.grid.Pager.RefreshPage(hob);
        }
    }
}
