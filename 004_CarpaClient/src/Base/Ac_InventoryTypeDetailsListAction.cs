/*
 * Editable grid of inventory type details whose print, export and edit rights come from Limit
 * flags. The isEdit flag is set to 1 by the column change handler and marks unsaved edits. doOk
 * saves the whole grid and clears the flag after success, while doClosing cancels a close while
 * the flag is set and offers to save first. doFilter opens an Ac_InventoryTypeConditionAction
 * modal with this page's params and reloads the page with its values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
namespace CarpaClient.Base
{
    /// <summary>
    /// 存货类型明细列表业务操作
    /// </summary>
    public class Ac_InventoryTypeDetailsListAction : PageAction<Ac_InventoryTypeDetailsListForm,Ac_InventoryTypeDetailsListServiceProxy>
    {
        public Ac_InventoryTypeDetailsListAction(Ac_InventoryTypeDetailsListForm form)
            : base(form)
        {
        }
        //默认构造函数
        public Ac_InventoryTypeDetailsListAction()
        {
        }

        //重写创建窗体
        protected override Ac_InventoryTypeDetailsListForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_InventoryTypeDetailsListForm>("Base/Ac_InventoryTypeDetailsList.gaml");
        }

        //初始化方法
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Ac_InventoryTypeDetailsList.AllowPrint = Limit.LIMIT_BASE_INVENTORYTYPE_PRINT;
            this.Form.Ac_InventoryTypeDetailsList.AllowExport = Limit.LIMIT_BASE_INVENTORYTYPE_EXPORT;
            this.Form.grid.AllowExport = Limit.LIMIT_BASE_INVENTORYTYPE_EXPORT;
            // The grid and the save button need both the new and the modify right; either one
            // alone leaves them disabled.
            this.Form.grid.IsEnabled = Limit.LIMIT_BASE_INVENTORYTYPE_NEW && Limit.LIMIT_BASE_INVENTORYTYPE_MOD;
            this.Form.btnOk.IsEnabled = Limit.LIMIT_BASE_INVENTORYTYPE_NEW && Limit.LIMIT_BASE_INVENTORYTYPE_MOD;
        }

        //过滤
        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject para = this.PageParams;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_InventoryTypeConditionAction));
            action.PageParams = para;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal is called; on OK it reloads this
            // page's Url with the condition form's values.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject obj = action.Form.SaveData();
                Form.Refresh(this.Form.Url, obj);
            };
        }

        /// <summary>
        /// 0 means no unsaved edits and 1 means the grid changed since the last successful save; no
        /// other value is ever set.
        /// </summary>
        int isEdit = 0;
        //保存
        internal void doOk(object sender, EventArgs e)
        {
            IList datasource = Form.grid.DataSource;
            // A null or empty grid skips the save and leaves isEdit unchanged.
            if (datasource == null || datasource.Count <= 0)
                return;
            Service.doSave(datasource, result =>
            {
               
                // isEdit returns to 0 only after a successful save once the message is closed, so
                // after a failure the page still counts as edited and closing will prompt again.
                if (result)
                    MessageBox.Show("信息修改成功！", () => { isEdit = 0; });
                else
                    MessageBox.Show("信息修改失败！");
            });
        }

        //窗体关闭时
        internal void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no pending edits the close goes ahead without a prompt.
            if (isEdit == 1)
            {
                e.Cancel = true;
                IList list = Form.grid.DataSource;
                // If the grid is empty the close stays cancelled and no prompt is shown.
                if (list == null || list.Count <= 0)
                    return;
                MessageBox.Confirm("核算科目已经发生改变，是否保存？"+"\n\n"+"点击 [ 确定 ]是保存并关闭页面，点击[ 取消]返回当前界面!",
                    result =>
                    {
                        // Cancel on the confirm keeps the page open with its changes, while OK saves
                        // and closes only on success; a failed save leaves the page open.
                        if (!result)
                            return;
                        else Service.doSave(list, result1 =>
                        {
                            // On success the page closes with Close(true) without resetting
                            // isEdit.
                            if (result1)
                                MessageBox.Show("信息修改成功！", () => { Form.Close(true); });
                            else
                                MessageBox.Show("信息修改失败！");
                        });
                    });
            }
           
        }

        internal void doAtypeChange(object sender, ColumnChangeEventArgs e)
        {
            // Any column change marks the page edited, and a value already at 1 stays at 1.
            isEdit = isEdit == 0 ? 1 : isEdit;
        }

    }
}
