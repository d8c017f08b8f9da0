using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Auditing
{
    /// <summary>
    /// The audit commands of the bill lists (审核, 反审核, 审核历史) for the list's selected row,
    /// as AuditingBillReportAction does them for its own grid, and the audit of an open bill
    /// through the approval page (AuditingBillProcessAction).
    /// </summary>
    public class AuditBill
    {
        /// <summary>Called with the approval page once it has audited the bill.</summary>
        public delegate void CallBackFunction(PageAction returnAction);

        /// <summary>
        /// 审核：opens the audit page for the selected row; the list reloads when it closes.
        /// A row without billnumberid/billindextype takes them from vchcode/vchtype as
        /// AuditingBillReportAction does (bill types 7, 8, 211, 221 and 223 are index type 0).
        /// </summary>
        public void doAuditBill(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            PageAction action = new AuditingBillDealAction();
            string vchType = row.GetValue<string>("vchtype", string.Empty);
            int billIndexType = (vchType == "7" || vchType == "8" || vchType == "211" || vchType == "221" || vchType == "223") ? 0 : 1;
            action.PageParams["billindextype"] = row.ContainsKey("billindextype") ? row["billindextype"] : billIndexType;
            action.PageParams["billnumberid"] = row.ContainsKey("billnumberid") ? row["billnumberid"] : row["vchcode"];
            action.PageParams["branchid"] = row.GetValue<string>("branchid", string.Empty);
            action.PageParams["branchid2"] = row.GetValue<string>("branchid2", string.Empty);
            action.ExecuteModal();
            action.Form.Closed += (sender, e) => grid.Pager.Refresh();
        }

        /// <summary>
        /// 反审核：after confirmation the selected bill goes back to draft; the list reloads.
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
        /// 审核历史：the history page gets every field of the selected row.
        /// </summary>
        public void doAuditHistory(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            PageAction action = new AuditingBillHistoryAction();
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        /// <summary>
        /// Audits an open bill (data: the bill with its ifaudit) on the approval page; callBack
        /// gets the page when the audit went through.
        /// </summary>
        public void doAuditBillOk(IHashObject data, CallBackFunction callBack)
        {
            PageAction action = new AuditingBillProcessAction();
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender, e) => callBack(action);
        }

        /// <summary>
        /// The message after an accepted audit, as AuditingBillDealAllAction shows it: passed when
        /// ifaudit is "1", otherwise not passed.
        /// </summary>
        public static string doAfterAuditingMessage(IHashObject data, IHashObject result)
        {
            if (data["ifaudit"].ToString() == "1")
                return "审核操作：单据审核完成！" + "\n\n" + "审核结果：审核通过！";
            return "审核操作：单据审核完成！" + "\n\n" + "审核结果：审核未通过！";
        }
    }
}
