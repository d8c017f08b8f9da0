using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Auditing;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;

namespace CarpaClient
{
    /// <summary>
    /// 单据审核的公用步骤：草稿选择、订单选择、审核查询明细等列表中选中单据的审核、反审核、审核历史，
    /// 单据页（储值充值、销售订单）的审核，以及审核后的提示。
    /// 审核与审核历史打开单据审批页 AuditingBillProcessAction，参数取选中行（同审核报表的审核历史），
    /// 反审核同审核台的反审核，审核后的提示同批量审核页。
    /// </summary>
    public class AuditBill
    {
        /// <summary>
        /// 单据页审核后的回调：交回审批页（其 ReturnData 为审核结果）
        /// </summary>
        public delegate void CallBackFunction(PageAction returnAction);

        /// <summary>
        /// 审核选中的单据：打开审批页，审核后刷新列表
        /// </summary>
        public void doAuditBill(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
            row.CopyTo(action.PageParams);
            action.PageParams["IsDoAudit"] = "1";
            action.ExecuteModal();
            action.Form.Ok += delegate { grid.Pager.Refresh(); };
        }

        /// <summary>
        /// 反审核选中的单据：确认后由服务退回草稿，成功后刷新列表
        /// </summary>
        public void doReverseAudit(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk("反审核后，单据退回到原始草稿状态，且审核历史不保留，是否继续？", () =>
            {
                new SelectDraftBillServiceProxy().ReverseAudit(row, result =>
                {
                    if (result["type"].ToString() != "ok") return;
                    MessageBox.Show("反审核成功！", () => grid.Pager.Refresh());
                });
            });
        }

        /// <summary>
        /// 选中单据的审核历史：只读打开审批页
        /// </summary>
        public void doAuditHistory(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
            row.CopyTo(action.PageParams);
            action.PageParams["process"] = true;
            action.PageParams["IsDoAudit"] = "0";
            action.PageParams["readonly"] = 1;
            action.ExecuteModal();
        }

        /// <summary>
        /// 单据页的审核：以单据数据打开审批页，审核确定后把审批页交给回调
        /// </summary>
        public void doAuditBillOk(IHashObject data, CallBackFunction callBack)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate { callBack(action); };
        }

        /// <summary>
        /// 审核完成后的提示：按提交的审核结果（ifaudit 为 1 即通过）
        /// </summary>
        public static string doAfterAuditingMessage(IHashObject data, IHashObject result)
        {
            if (Convert.ToString(data["ifaudit"]) == "1")
                return "审核操作：单据审核完成！" + "\n\n" + "审核结果：审核通过！";
            return "审核操作：单据审核完成！" + "\n\n" + "审核结果：审核未通过！";
        }
    }
}
