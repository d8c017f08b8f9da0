/*
 * Checks, as a step in the save chain, whether a bill pushes the business partner's receivable or
 * payable balance past its limit. BeginInvoke works out this bill's amount with
 * AuditHelper.GetArTotal right away. It then returns an ExecuteInvoker whose delegate, when the
 * executor runs it, picks the partner and the direction ("R" or "P"), asks the bill web service
 * for the limit and balances, and then continues with e.Invoke, stops with NetworkFaildInvoke, or
 * asks the user to confirm. Bills whose save state is New skip the query and continue at once.
 */
#region

using CarpaClient;
using CarpaClient.Bill;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

#endregion

namespace CarpaClient.Bill
{
    /// <summary>
    /// 应收额验证
    /// </summary>
    public class CheckArLimitValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 应收额验证
        /// </summary>
        /// <param name="bill"></param>
        public CheckArLimitValidation(GoodsBill bill) : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            // deabt is filled when BeginInvoke is called, not when the executor runs the delegate.
            // It uses the bill model as it stands at that moment.
            decimal? deabt = null;
            var countData = GoodsBill.BillModel;
            deabt = AuditHelper.GetArTotal(countData, Form);
            return new ExecuteInvoker(delegate(Executor e)
            {
                // A New save state continues without querying the limit.
                if (Action.GoodsBillState.BillSaveState == BillSaveState.New)
                {
                    e.Invoke();
                    return;
                }

                // Any voucher type not matched below keeps charType "R". Only 预付单 and 进货单 switch
                // it to "P".
                string charType = "R";
                string btypeid = countData.BtypeID;
                if (countData.VchType == VchType.预收单 || countData.VchType == VchType.销售单)
                {
                    charType = "R";
                    if (!CustomString.Empty(countData.GatherBtypeID))
                    {
                        // The gathering partner replaces the document partner when the system
                        // setting says so and the two differ.
                        if (SysCon.GatheringBtype && countData.BtypeID != countData.GatherBtypeID)
                        {
                            btypeid = countData.GatherBtypeID;
                        }
                    }
                }

                if (countData.VchType == VchType.预付单 || countData.VchType == VchType.进货单)
                {
                    charType = "P";
                }

                // For 汇总收款单, the partner comes from the form through ClientBillUtils, overriding
                // any choice made above.
                if (countData.VchType == VchType.汇总收款单)
                {
                    btypeid = ClientBillUtils.GetGatherEditBtypeid(Form);
                }

                // The limit query is asynchronous, and every decision below runs in its callback.
                // VchCode is cast to decimal for the service signature.
                GoodsBill.BillWebService.GetArLimit(btypeid, (decimal) countData.VchCode, charType,
                    delegate(IHashObject data)
                    {
                        //先验证限额
                        decimal limit = data.GetValue("@dlimit", 0m);
                        decimal ar = data.GetValue("@dar", 0m);
                        decimal delay = data.GetValue("@dardly", 0m);
                        // For receivables, only a limit of exactly zero means the check does not
                        // apply. A negative receivable limit still goes on to the comparison.
                        if (limit == 0m && charType == "R")
                        {
                            e.Invoke();
                            return;
                        }

                        // For payables, any limit of zero or below skips the check.
                        if (limit <= 0 && charType == "P")
                        {
                            e.Invoke();
                            return;
                        }

                        // Both sides are rounded before comparing. For example, ar 800 + deabt 150
                        // + delay 50 = 1000 against limit 1000 passes, but 1001 would not.
                        if (FormatData.FormatTotal(ar + deabt + delay) <= FormatData.FormatTotal(limit))
                        {
                            e.Invoke();
                            return;
                        }


                        // Both message texts show the excess as ar + delay + deabt - limit. For
                        // example, 800 + 50 + 200 - 1000 gives 50. The partner's full name comes
                        // from the btype base-info cache.
                        string body = string.Empty;
                        if (charType == "R")
                        {
                            body =
                                string.Format(
                                    "客户 {0} 的应收款超出限制，是否保存？\n应收限额：{1}\n当前应收额：{2}\n本次应收额：{3}\n应收超额：{4}",
                                    AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid,
                                        "bfullname").ToString(),
                                    FormatData.FormatTotal(limit), FormatData.FormatTotal(ar + delay),
                                    FormatData.FormatTotal(deabt),
                                    FormatData.FormatTotal(ar + delay + deabt - limit));
                        }
                        else
                        {
                            body =
                                string.Format(
                                    "供应商 {0} 的应付款超出限制，是否保存？\n应付限额：{1}\n当前应付额：{2}\n本次应付额：{3}\n应付超额：{4}",
                                    AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid,
                                        "bfullname").ToString(),
                                    FormatData.FormatTotal(limit), FormatData.FormatTotal(ar + delay),
                                    FormatData.FormatTotal(deabt),
                                    FormatData.FormatTotal(ar + delay + deabt - limit));
                        }

                        // A receivable over its limit becomes a hard stop with no prompt when
                        // SysCon.R_WarnUpNoSettle is set. Payables always reach the confirm dialog
                        // instead.
                        if (charType == "R" && SysCon.R_WarnUpNoSettle)
                        {
                            e.NetworkFaildInvoke(string.Format(
                                "客户 {0} 的应收款超出限制，不能过账！\n应收限额：{1}\n当前应收额：{2}\n本次应收额：{3}\n应收超额：{4}",
                                AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid,
                                    "bfullname").ToString(),
                                FormatData.FormatTotal(limit), FormatData.FormatTotal(ar + delay),
                                FormatData.FormatTotal(deabt),
                                FormatData.FormatTotal(ar + delay + deabt - limit)));
                            return;
                        }

                        // On confirm, the form's IsKeyPressed control is set to true and the chain
                        // continues. On cancel, it is set to false and e.Invoke is never called.
                        GraspMessageBox.Confirm(body, "应收应付限制", delegate(bool ok)
                        {
                            if (ok)
                            {
                                ((EditControl)Action.Form.IsKeyPressed).Value = true;
                                e.Invoke();
                            }
                            else
                            {
                                ((EditControl)Action.Form.IsKeyPressed).Value = false;
                            }
                        });
                    });
            });
        }
    }
}
