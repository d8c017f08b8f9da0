/*
 * Runs a paged list of commission formulas with add, edit and delete actions. Add and edit both
 * open LiftSetAction modally with an "id" page parameter: "0" for add, or the selected row's id
 * for edit. Both the popup's Ok and Closed events refresh the grid's pager. Delete asks for
 * confirmation and sends the whole selected row to the service's Del. It then shows the server's
 * message, or a fallback text, and removes the row from the grid once that message is dismissed.
 * Export and print rights come straight from the matching Limit flags.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 提成公式设置
    /// </summary>
    public class EmployeeLiftSetBaseAction : ReportBasePager<EmployeeLiftSetBaseForm, EmployeeLiftSetBaseServiceProxy>
    {
        /// <summary>
        /// 重写Initialize
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 覆盖方法

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_LIFT_SET_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_LIFT_SET_PRINT;
        }

        #endregion

        #region 事件
        /// <summary>
        /// 增加
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            var navigator = ObjectFactory.Create<PageAction>(typeof(LiftSetAction));
            // The popup receives "0" here, where doEdit passes the selected row's id instead.
            navigator.PageParams["id"] = "0";
            navigator.ExecuteModal();
            Form popup = navigator.Form;
            // Both Ok and Closed refresh the pager, so the list reloads whether the user confirms
            // or just closes the popup.
            popup.Ok +=new EventHandler<System.ComponentModel.CancelEventArgs>(popup_Ok);
            popup.Closed +=new EventHandler(popup_Closed);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            var navigator = ObjectFactory.Create<PageAction>(typeof(LiftSetAction));

            // With no row selected, the method returns before any popup is shown.
            if (data == null) return;
            navigator.PageParams["id"] = data["id"];
            navigator.ExecuteModal();
            Form popup = navigator.Form;
            popup.Ok +=new EventHandler<System.ComponentModel.CancelEventArgs>(popup_Ok);
            popup.Closed +=new EventHandler(popup_Closed);
        }

        private void popup_Closed(object senderClose, EventArgs EClose)
        {
            Form.grid.Pager.Refresh();
        }
    
        private void popup_Ok(object senderOk, System.ComponentModel.CancelEventArgs EOk)
        {
            Form.grid.Pager.Refresh();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            string msg = "公式【" + data["subname"] + "】删除后" + "\n\n提成规则管理中设置的已选择了该公式的提成规则不会受影响" + "\n\n请确认是否删除该提成公式？";
            // The index is captured before confirmation, so the callback removes the row that was
            // selected when the question was asked.
            int index = Form.grid.SelectedRowIndex;
            MessageBoxConfirm.ConfirmOk(msg, delegate()
            {
                string autoID = string.Empty;
                try
                {
                    autoID = data["id"] == null ? "0" : data["id"].ToString();
                }
                catch
                {
                    autoID = "0";
                }

                // The whole row object is passed to Del, and the reply is read for a "msg" entry.
                Service.Del(data, result =>
                {
                    // 失败也提示，直接做删除
                    string deleteMsg = "未知错误!";
                    // If reading or converting "msg" throws, the generic text is kept.
                    try
                    {
                        deleteMsg = result["msg"].ToString();
                    }
                    catch
                    {
                        deleteMsg = "未知错误!";
                    }

                    MessageBox.Show(deleteMsg, delegate()
                    {
                        // The row is removed locally by index, without reloading the pager.
                        Form.grid.DeleteRow(index);
                    });
                });
            });
        }
        #endregion

        public EmployeeLiftSetBaseAction(EmployeeLiftSetBaseForm form)
            : base(form)
        {
        }

        public EmployeeLiftSetBaseAction()
        {
        }

        protected override EmployeeLiftSetBaseForm CreateForm()
        {
            // The form layout is loaded from the gaml resource by its relative path.
            return GamlReader.LoadForm<EmployeeLiftSetBaseForm>("Stat/EmployeeLiftSetBase.gaml");
        }
    }
}
