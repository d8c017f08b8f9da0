/*
 * Builds the checks that run when a sale bill is saved. SaleBill adds bill-level checks on top of
 * the base list, chosen by voucher type, grid columns and save state, and adds two per-row checks
 * to each detail row. Both row checks defined here return an ExecuteInvoker whose callback either
 * stops with NetworkFaildInvoke or calls Invoke to let the next step run. SaveAtypeValidation
 * looks at the settlement account controls on modified drafts and draft saves.
 * SaleDetailValidation checks quantities, batch, location and a grid-wide qty comparison for one
 * row.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 销售类的模型对象
    /// </summary>
    public class SaleBill : BaseBill
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="billBase">页面基于的窗体接口</param>
        /// <param name="t">数据模型</param>
        public SaleBill(IBillBasePage<GoodsBasePageAction> billBase, SaleBillModel t)
            : base(billBase, t)
        {
        }

        /// <summary>
        /// 获取整单的验证逻辑
        /// </summary>
        /// <param name="list">其他验证列表</param>
        /// <returns>整单的验证逻辑列表</returns>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // The base list comes first, so the checks below are appended after the inherited ones
            // and run after them in list order.
            List<GoodsValidation> validations = base.GetValidator(list);
            // The fee-total check is added only when the voucher type is a fee type and the grid
            // really has a feetotal column, so grids without that column never get it.
            if (VchTypeHelper.FeeVchtypes(BillModel.VchType) && ClientBillUtils.GridColumnIsExist((XWGrid)Form.Grid, "feetotal"))
            {
                validations.Add(new FeeTotalValidation(this));
            }
            // Added only on a modify save, and the voucher type tested here belongs to the target
            // page action's bill rather than to this bill's own model.
            if (Action.GoodsBillState.BillSaveState == BillSaveState.ModifySave && VchTypeHelper.BillSales(Action.TargetPageAction.GoodsBill.BillModel.VchType))
            {
                validations.Add(new LimitCQARValidate(this));
            }
            // Modify saves and draft saves both add SltypeValidation; any other save state leaves
            // it out.
            if (Action.GoodsBillState.BillSaveState == BillSaveState.ModifySave || Action.GoodsBillState.BillSaveState == BillSaveState.DraftSave)
            {
                validations.Add(new SltypeValidation(this));
            }
            return validations;
        }

        /// <summary>
        /// 增加子单的验证
        /// </summary>
        /// <param name="model">子单模型</param>
        /// <param name="list">验证项列表</param>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            // Each row gets the base row checks first, then the sale row check, then the
            // settlement account check, and they run in that order.
            base.AddDetailValidator(model, list);
            list.Add(new SaleDetailValidation(this, model));
            list.Add(new SaveAtypeValidation(this, model));
        }
    }

    /// <summary>
    /// 保存结算帐户的验证模型
    /// </summary>
    public class SaveAtypeValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bill">单据逻辑</param>
        /// <param name="detailModel">子单模型</param>
        public SaveAtypeValidation(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel)
        {
        }

        /// <summary>
        /// BeginInvoker
        /// </summary>
        /// <returns>验证执行器</returns>
        public ExecuteInvoker BeginInvoke()
        {
            // Save state and bill model are read once, when BeginInvoke is called, and captured by
            // the callback; the open state below is read again each time the callback runs.
            BillSaveState billSaveState = GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel billModel = GoodsBill.BillModel;
            return new ExecuteInvoker(e =>
            {
                // Reached only for a bill opened as a modified draft; a sale-goods or priced
                // sale-goods voucher is refused when VipMultAccount holds a non-empty list, while
                // a null or empty value passes.
                if (GoodsBill.Action.GoodsBillState.BillOpenState == BillOpenState.ModifyDraff)
                {
                    if (billModel.VchType == VchType.SaleGoods || billModel.VchType == VchType.SalePricedGoods)
                    {
                        System.Collections.IList saleAccounts =
                            ((EditControl)Form.VipMultAccount).Value as System.Collections.IList;
                        if (saleAccounts != null && saleAccounts.Count > 0)
                        {
                            e.NetworkFaildInvoke(string.Format("不能修改为会员多储值支付！"));
                            return;
                        }
                    }
                }
                // Draft saves of the same two voucher types may not settle through the fixed
                // account id tested below; other voucher types skip the whole block.
                if (billSaveState == BillSaveState.DraftSave)
                {
                    if (billModel.VchType == VchType.SaleGoods || billModel.VchType == VchType.SalePricedGoods)
                    {
                        // When MultAccount holds a list, its rows are searched for that account
                        // id; when it does not, the single AtypeID and GatherTotal on the bill
                        // model are checked instead.
                        System.Collections.IList saleAccounts =
                            ((EditControl)Form.MultAccount).Value as System.Collections.IList;
                        if (saleAccounts != null)
                        {
                            decimal vipTotal = 0m;
                            // The loop stops at the first row carrying the id, so vipTotal is that
                            // row's total alone; a total of 0 there lets the draft through, and a
                            // total of 50 blocks it.
                            foreach (IHashObject item in saleAccounts)
                            {
                                if (item.GetValue<string>("atypeid", string.Empty) == "0000200006")
                                {
                                    vipTotal += item.GetValue<decimal>("total", 0m);
                                    break;
                                }
                            }
                            if (vipTotal > 0)
                            {
                                e.NetworkFaildInvoke(string.Format("此单据使用了【会员储值】科目结算，不能保存草稿，只能过账！"));
                                return;
                            }
                        }
                        else
                        {
                            // Without an account list, the draft is blocked only if the bill's own
                            // account is that id and GatherTotal is above zero; a zero total
                            // passes.
                            if (billModel.AtypeID == "0000200006" && billModel.GatherTotal > 0)
                            {
                                e.NetworkFaildInvoke(string.Format("此单据使用了【会员储值】科目结算，不能保存草稿，只能过账！"));
                                return;
                            }
                        }
                    }
                }
                // Reached only when no rule above failed; Invoke hands control on to the next step
                // of the save.
                e.Invoke();
            });
        }
    }

    /// <summary>
    /// 销售类子单验证模型
    /// </summary>
    public class SaleDetailValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bill">单据逻辑</param>
        /// <param name="detailModel">子单模型</param>
        public SaleDetailValidation(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel)
        {
        }

        /// <summary>
        /// 开始验证事件
        /// </summary>
        /// <returns>验证执行器</returns>
        public ExecuteInvoker BeginInvoke()
        {
            // Only the save state and bill model are captured; the row fields in BillDetailModel
            // are read when the callback runs.
            BillSaveState billSaveState = GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel billModel = GoodsBill.BillModel;
            return new ExecuteInvoker(e =>
            {
                // Modify and draft saves share the side-unit and batch checks, a modify save adds
                // the quantity check first and the location check last, and every other save state
                // only rejects a negative Qty or SideQty.
                if (billSaveState == BillSaveState.ModifySave || billSaveState == BillSaveState.DraftSave)
                {
                    if (billSaveState == BillSaveState.ModifySave)
                    {
                        // CheckSaveBillDataQty returns a message when the row's data fails and
                        // null or empty when it passes; any message stops the save.
                        string msg = ClientBillUtils.CheckSaveBillDataQty(BillDetailModel.DetailData, billModel.VchType, Form.Grid.Name, 0);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            e.NetworkFaildInvoke(msg);
                            return;
                        }
                    }
                    // A zero side quantity passes; only a negative one is refused, and focus moves
                    // to the grid so the row can be edited.
                    if (BillDetailModel.SideQty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    // The batch check applies only when the voucher type allows job selection, the
                    // product's cost model is Batch and the row has a product id; a GoodsNo equal
                    // to -9999 is refused with the missing-batch message.
                    if (VchTypeHelper.SelectJobVchtypes(billModel.VchType) && (CostModel)AppUtilsClient.GetCostModel(BillDetailModel.PtypeID) == CostModel.Batch && !string.IsNullOrEmpty(BillDetailModel.PtypeID))
                    {
                        if (BillDetailModel.GoodsNo == -9999)
                        {
                            Form.Grid.Focus();
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误,所选商品没有指定批次！", BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    if (billSaveState == BillSaveState.ModifySave)
                    {
                        // On modify saves, when TraDevVersion is 4, the voucher type is not in the
                        // NoKwType set and the row's kwmancode flag is 1, an empty KWtypeID
                        // refuses the row, and the message uses SysData.KwTypeName as the field
                        // name.
                        if (SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) && BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(BillDetailModel.KWtypeID))
                        {
                            Form.Grid.Focus();
                            e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", BillDetailModel.RowIndex, SysData.KwTypeName));
                            return;
                        }
                    }
                }
                else
                {
                    // Zero quantities pass here; RowIndex is used as the row number shown to the
                    // user.
                    if (BillDetailModel.Qty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.SideQty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                }
                string msgStr = "";
                // The grid check takes a zero-based row index, so the row shown as 3 is passed as
                // 2; on failure it fills msgStr through the ref argument, and that text is
                // reported.
                if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)billModel.VchType, BillDetailModel.RowIndex - 1, ref  msgStr))
                {
                    Form.Grid.Focus();
                    e.NetworkFaildInvoke(msgStr);
                    return;
                }
                e.Invoke();
                return;
            });
        }
    }
}
