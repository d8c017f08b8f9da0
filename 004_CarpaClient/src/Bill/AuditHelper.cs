/*
 * Static checks run when a goods bill is audited. CheckBtypeCQAR asks the server about the
 * counterparty on 销货 and 预收 bills when SysData.BalanceMode is 0. CheckArLimit works out the amount
 * still owed with GetArTotal, picks the counterparty and a receivable ("R") or payable ("P")
 * direction from the voucher type, and compares the server's existing balances plus that amount
 * against the counterparty limit. GetFeeARValue adds to GetArTotal, for 销货 bills, the fee amount
 * still owed when fees are summed by payee.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Custom;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 审核时，本单的辅助类
    /// </summary>
    public static class AuditHelper
    {


        #region 检查即借即还，检查内部买卖即时收发保存，检查往来单位限额
        /// <summary>
        /// 检查即借即还，检查内部买卖即时收发保存
        /// </summary>
        /// <param name="form"></param>
        /// <param name="vchType"></param>
        /// <returns></returns>
        public static bool CheckBtypeCQAR(Form form, VchType vchType)
        {
            string btypeID = string.Empty;
            // Any other voucher type, or a nonzero BalanceMode, returns false without calling the
            // server.
            bool result = false;
            //销货(预收)单
            if (VchTypeHelper.CheckExists(vchType, VchType.销货, VchType.预收))
            {
                if (SysData.BalanceMode == 0)
                {
                    // The gathering counterparty is used when its control is visible; otherwise
                    // the main Btype is used.
                    GraspXWSelectorEdit editBtype = form.FindControl<GraspXWSelectorEdit>("GatherBtype");
                    if (editBtype.IsVisible)
                        btypeID = FormatData.ObjToString(editBtype.Value);
                    else
                        btypeID = FormatData.ObjToString(form.FindControl<GraspXWSelectorEdit>("Btype").Value);
                    BillWebServiceProxy service = new BillWebServiceProxy();
                    result = service.CheckBtype(btypeID);
                }
            }
            return result;
        }
        /// <summary>
        /// 按收款名称金额汇总的金额，销货本身就是1到n
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static decimal GetFeeARValue(GoodsBasePageForm form)
        {
            decimal feeARValue = 0;
            // Only FeeType index 1 adds a fee amount; any other index returns 0.
            if (form.FeeType.SelectedIndex == 1)  // 按收款名称汇总
            {
                // When the fee payee is the bill's counterparty, only the unpaid part counts. For
                // example, FeeTotal 200 with FeePayTotal 50 gives 150; a different payee counts
                // the full 200. The counterparty is GatherBtype, or Btype when GatherBtype is
                // hidden or empty.
                feeARValue =
                    (
                    FormatData.ObjToString(form.FeeBtype.Value) == (((form.GatherBtype.IsVisible == false || CustomString.Empty(FormatData.ObjToString(form.GatherBtype.Value))) ? FormatData.ObjToString(form.Btype.Value) : FormatData.ObjToString(form.GatherBtype.Value))) ?
                    FormatData.ObjToDecimal(form.FeeTotal.Value) - FormatData.ObjToDecimal(form.FeePayTotal.Value) :
                    FormatData.ObjToDecimal(form.FeeTotal.Value)
                    );
            }
            return feeARValue;
        }
        /// <summary>
        /// 检查往来单位限额
        /// </summary>
        /// <param name="gForm"></param>
        public static bool CheckArLimit(Form gForm, VchType vchType)
        {
            GoodsBasePageForm tForm = gForm as GoodsBasePageForm;
            // The outstanding amount is computed from the target page's bill model before the
            // counterparty is chosen.
            decimal arTotal = GetArTotal(((gForm as GoodsBasePageForm).Action as CarpaClient.Bill.GoodsBasePageAction).TargetPageAction.GoodsBill.BillModel, tForm);
            // "R" is the default, so voucher types matched by none of the branches below are
            // checked as receivables.
            string rOrP = "R";
            string btypeid = FormatData.ObjToString(tForm.Btype.Value);
            if (vchType == VchType.销货 || vchType == VchType.收货即时付款)
            {
                rOrP = "R";
                GraspXWSelectorEdit GatherBtype = tForm.GatherBtype;
                string orderTel = Convert.ToString(GatherBtype.Value);
                if (!CustomString.Empty(orderTel))
                {
                    // The gathering counterparty replaces Btype when the setting requires it and
                    // it differs from Btype. If it is empty, Btype is kept.
                    if (SysCon.GatheringBtype && btypeid != orderTel)
                    {
                        btypeid = orderTel;
                    }
                }
            }
            if (vchType == VchType.进货 || vchType == VchType.付款即时收货)
            {
                rOrP = "P";
            }
            if (vchType == VchType.预收)
            {
                // For 预收, the counterparty comes from the gathering edit and replaces any earlier
                // choice.
                btypeid = ClientBillUtils.GetGatherEditBtypeid(tForm);
            }

            decimal vchCode = Convert.ToDecimal(tForm.VchCode.Value);
            BillWebServiceProxy me = new BillWebServiceProxy();
            var result = me.GetArLimit(btypeid, vchCode, rOrP);
            // Missing result values default to 0, so with no limit returned, the early returns
            // below pass the check.
            decimal limit = result.GetValue("@dlimit", Convert.ToDecimal(0));
            decimal dar = result.GetValue("@dar", Convert.ToDecimal(0));
            decimal dardly = result.GetValue("@dardly", Convert.ToDecimal(0));
            // A zero limit means no receivable check. For payables, any limit of zero or below
            // also passes.
            if (limit == 0 && rOrP == "R")
            {
                return true;
            }
            if (limit <= 0 && rOrP == "P")
            {
                return true;
            }
            // Both sides are rounded before comparing. With limit 5000, dar 3000, dardly 500 and
            // arTotal 1200, the sum is 4700 and the check passes; with arTotal 1600 the sum is
            // 5100 and it fails.
            if (FormatData.FormatTotal(dar + arTotal + dardly) <= FormatData.FormatTotal(limit))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 封装
        /// <summary>
        /// 计算预收金额
        /// </summary>
        /// <param name="model"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        public static decimal GetArTotal(IBillClientModel model, GoodsBasePageForm form)
        {
            // Returns the amount the bill adds to the balance; a result of zero or below means
            // nothing is added.
            GoodsBasePageAction Action = form.Action as GoodsBasePageAction;
            decimal arTotal = new decimal(0);
            if (VchTypeHelper.BillSwitchs(model.VchType))
            {
                // When BillSwitchs is true, the amount is the preferential total minus the amount
                // gathered, and it returns at once if nothing remains.
                arTotal = (FormatData.StringToTotal(form.PreferenedTotal.Text) - FormatData.StringToTotal(form.GatherTotal.Text));
                if (arTotal <= 0) return arTotal;
            }
            else if (model.BillType == BillType.Export)
            {
                // Export bills sum the "total" column; all other bills sum "hantaxtotal".
                arTotal = model.GatherTotal - FormatData.FormatTotal((form.Grid as DataGrid).Columns[Action.TargetPageAction.VchColConGetFeild("total")].SummaryValue) + model.PreferenTotal;
            }
            else
            {
                arTotal = model.GatherTotal - FormatData.FormatTotal((form.Grid as DataGrid).Columns[Action.TargetPageAction.VchColConGetFeild("hantaxtotal")].SummaryValue) + model.PreferenTotal;
            }
            //内部调拨，组合拆分单不检查
            if (!VchTypeHelper.BillSwitchs(model.VchType))
            {
                // The sign is flipped so that unpaid value becomes positive. For example,
                // GatherTotal 300, a column sum of 1000 and PreferenTotal 0 give -700, which
                // becomes 700.
                arTotal = new decimal(-1) * arTotal;
                if (model.VchType == VchType.销货)
                {
                    // For 销货, the unpaid fee from GetFeeARValue is added before the zero test.
                    arTotal += GetFeeARValue(form);
                }
                if (arTotal <= 0) return arTotal;
            }
            // For 预收, a positive amount from the step above is recomputed from the form's own
            // gather and preferential totals.
            if (model.VchType == VchType.预收)
            {
                arTotal = (FormatData.StringToTotal(form.GatherTotal.Text) - (FormatData.FormatTotal((form.Grid as DataGrid).Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", form.Grid as XWGrid)].SummaryValue)) + FormatData.StringToTotal(form.PreferenTotal.Text));
                arTotal = new decimal(-1) * arTotal;
                if (arTotal <= 0) return arTotal;
            }
            if (model.VchType == VchType.其它往来单)
            {
                // For 其它往来单, a positive amount is recomputed as the "receivedtotal" column sum
                // minus the gathered total.
                arTotal = FormatData.StringToTotal(form.GatherTotal.Text) - FormatData.FormatTotal((form.Grid as DataGrid).Columns["receivedtotal"].SummaryValue);
                arTotal = new decimal(-1) * arTotal;
                if (arTotal <= 0) return arTotal;
            }


            return arTotal;
        }
        #endregion
    }
}
