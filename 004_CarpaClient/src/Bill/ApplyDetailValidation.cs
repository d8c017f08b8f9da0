/*
 * Validates one detail row of a bill. One of three rule sets is chosen: apply vouchers, Save for
 * other vouchers, and any other state. A row without a ptype passes at once in every branch. Apply
 * rows need a positive quantity and must not already be distributed. Save rows are checked
 * strictly for warehouse, quantity, amounts, discount and batch. In other states only negative
 * values are rejected. A row that passes its branch then goes through
 * ClientBillUtils.CheckBillDetaiEqual, and only then does e.Invoke run.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.Proxy;
using System.Windows.Controls;
using System.Windows;
using CarpaClient;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// ApplyDetailValidation
    /// </summary>
    public class ApplyDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public ApplyDetailValidation(GoodsBill bill, IBillDetailModel detailModel)
            : base(bill, detailModel)
        {

        }

        #region IExecuteInvoker 成员

        public ExecuteInvoker BeginInvoke()
        {
            // Captured once when BeginInvoke runs; the delegate below uses these values.
            BillSaveState state = this.GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel bmodel = this.GoodsBill.BillModel;

            return new ExecuteInvoker(delegate(Executor e)
            {
                if (bmodel.VchType == VchType.VchApply) 
                {
                    // A row with an empty ptype counts as blank and passes without further checks.
                    if (BillDetailModel.PtypeID == "") { e.Invoke(); return; }
                    // Zero and negative quantities get separate messages. Both stop validation for
                    // this row.
                    if (BillDetailModel.Qty == 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，未录入要货数量！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.Qty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，要货数量不能为负！", BillDetailModel.RowIndex));
                        return;
                    }
                    // A positive quantity is still rejected if CalcBaseQty turns it into zero or
                    // less base units with the row's URate.
                    if (CarpaClient.Common.CalcRunner.CalcBaseQty(BillDetailModel.Qty, BillDetailModel.URate) <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,换算出来的基本单位数量为0！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.SideQty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    // A negative price passes only when the row's State is non-empty.
                    if (BillDetailModel.Price < 0 && string.IsNullOrEmpty(BillDetailModel.State))
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    // A rationqty above 1e-9 means the row has already been distributed. The small
                    // tolerance keeps floating-point leftovers near zero from counting as a
                    // quantity.
                    if (Convert.ToDouble(BillDetailModel.DetailData.GetValue<double>("rationqty", 0)) > 0.000000001)
                    {
                        e.NetworkFaildInvoke("已经被引用过，有配送数量，不能修改！");
                        return;
                    }
                    if (bmodel.VchType != VchType.VchApply && SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(bmodel.VchType) 
                        && BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(BillDetailModel.KWtypeID))
                    {
                        this.Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", BillDetailModel.RowIndex, SysData.KwTypeName));
                        return;
                    }
                }
                else if (state == BillSaveState.Save)
                {
                    // Save branch for vouchers other than apply: the same blank-row skip, then
                    // strict checks.
                    if (BillDetailModel.PtypeID == "") { e.Invoke(); return; }

                    // Warehouse rules apply only to multi-warehouse bills and to goods whose ptype
                    // type is not 1.
                    if (AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) != 1 && bmodel.MutilStock)
                    {
                        // The row fails only if the header warehouse box is visible and empty and
                        // the row has no warehouse of its own.
                        if (this.Form.Ktype.IsVisible 
                            && string.IsNullOrEmpty(this.Form.Ktype.Text)
                            && string.IsNullOrEmpty(BillDetailModel.KtypeID))
                        {
                            this.Form.Ktype.Focus();
                            e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", BillDetailModel.RowIndex));
                            return;
                        }

                        // The row is rejected if its warehouse equals the receiving one. A row
                        // without its own warehouse is also rejected when the two header
                        // warehouses match.
                        if (BillDetailModel.KtypeID == this.Form.Ktype2.Value.ToString() 
                            || (string.IsNullOrEmpty(BillDetailModel.KtypeID) && bmodel.KtypeID == bmodel.KtypeID2))
                        {
                            e.NetworkFaildInvoke("同一仓库之间不能配送！");
                            return;
                        }
                    }

                    // With TraDevVersion 4, goods whose cached ptype has cakwmancode 1 must have a
                    // KWtypeID. The message names the field using SysData.KwTypeName.
                    if (bmodel.VchType != VchType.VchApply && SysData.TraDevVersion == 4 && AppUtilsClient.GetbaseInfoCach("ptype", BillDetailModel.PtypeID).GetValue<int>("cakwmancode") == 1
                        && Galbenia.Windows.Common.CustomString.Empty(BillDetailModel.KWtypeID))
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", BillDetailModel.RowIndex, SysData.KwTypeName));
                        return;
                    }

                    if (BillDetailModel.Qty == 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，未录入数量！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.Qty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，数量必须大于0！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.SideQty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    // Total and price must be above 0, and retail bills also need a positive
                    // discount total. A row with a non-empty State is exempt; for example, price 0
                    // fails only when State is empty.
                    if (BillDetailModel.Total <= 0 || BillDetailModel.Price <= 0 || (bmodel.BillType == BillType.BillRetail && BillDetailModel.DiscountTotal <= 0))// 合计，单价，或折扣合计必须大于0,零售折合一起判断
                    {
                        if (string.IsNullOrEmpty(BillDetailModel.State))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                            return;
                        }
                    }

                    // Retail rows need a discount above 0; the upper limit of 10 named in the
                    // message is not checked here.
                    if (bmodel.BillType == BillType.BillRetail && BillDetailModel.Discount <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10!", BillDetailModel.RowIndex));
                        return;
                    }

                    // In job voucher types, batch-cost goods whose GoodsNo is still -9999 have no
                    // batch chosen and are rejected.
                    if (VchTypeHelper.SelectJobVchtypes(bmodel.VchType)
                        && (CostModel)AppUtilsClient.GetCostModel(BillDetailModel.PtypeID) == CarpaServer.Common.Proxy.CostModel.BatchCost
                        && !string.IsNullOrEmpty(BillDetailModel.PtypeID) && BillDetailModel.GoodsNo == -9999)
                    {
                        this.Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,所选商品没有指定批次！", BillDetailModel.RowIndex));
                        return;
                    }


                }
                else
                {
                    // Other states use looser rules: zero amounts are allowed and only negative
                    // values fail, though the retail discount must still be above 0.
                    if (BillDetailModel.PtypeID == "") { e.Invoke(); return; }

                    if (BillDetailModel.Qty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.Total < 0 || BillDetailModel.Price < 0 || (bmodel.BillType == BillType.BillRetail && BillDetailModel.DiscountTotal < 0))// 合计，单价，或折扣合计不能小于0,零售折合一起判断
                    {
                        if (string.IsNullOrEmpty(BillDetailModel.State))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    if (BillDetailModel.SideQty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (bmodel.BillType == BillType.BillRetail && BillDetailModel.Discount <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10!", BillDetailModel.RowIndex));
                        return;
                    }

                }
                // d receives the error text when the check fails. RowIndex is reduced by 1 before
                // it is passed to the grid check.
                string d = "";
                if (!ClientBillUtils.CheckBillDetaiEqual(
                    this.Form.Grid,
                    "qty",
                    (int)this.GoodsBill.BillModel.VchType,
                    BillDetailModel.RowIndex - 1,
                    ref d,
                    3,
                    1))
                {
                    this.Form.Grid.Focus();
                    e.NetworkFaildInvoke(d);
                    return;
                }
                e.Invoke();
            });
        }
        #endregion
    }
}
