/*
 * Checks the warehouse fields in a bill header before it is saved. Apply vouchers only need the
 * requesting warehouse. Other vouchers are checked only on Save, where the receiving warehouse is
 * required. Single-warehouse bills also need a shipping warehouse, unless every goods row is of
 * ptype type 1, and the two warehouses must differ. Each failure focuses the field where possible
 * and reports through NetworkFaildInvoke; success calls e.Invoke.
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

namespace CarpaClient.Bill
{
    /// <summary>
    /// ApplyBillValidation
    /// </summary>
    public class ApplyBillValidation : GoodsValidation, IExecuteInvoker
    {
        public ApplyBillValidation(GoodsBill bill)
            : base(bill)
        {

        }

        #region IExecuteInvoker 成员

        public ExecuteInvoker BeginInvoke()
        {
            // The state and the model are captured when BeginInvoke is called, not when the
            // returned delegate runs.
            BillSaveState state = this.GoodsBill.Action.GoodsBillState.BillSaveState;

            IBillClientModel bmodel = this.GoodsBill.BillModel;

            return new ExecuteInvoker(delegate(Executor e)
            {
                if (bmodel.VchType == VchType.VchApply)
                {
                    if (string.IsNullOrEmpty(bmodel.KtypeID))
                    {
                        this.Form.Ktype.Focus();
                        e.NetworkFaildInvoke("必须输入要货仓库！");
                        return;
                    }
                }
                else if (state == BillSaveState.Save)
                {
                    if (string.IsNullOrEmpty(bmodel.KtypeID2))
                    {
                        this.Form.Ktype2.Focus();
                        // Sell vouchers ask for the requesting warehouse; any other type asks for
                        // the return warehouse.
                        string msg = bmodel.VchType == VchType.VchSell ? "必须输入要货仓库" : "必须输入退货仓库";
                        e.NetworkFaildInvoke(msg);
                        return;
                    }

                    // Multi-warehouse bills skip these header checks; ApplyDetailValidation checks
                    // their warehouses row by row.
                    if (!bmodel.MutilStock)
                    {
                        if (this.Form.Ktype.IsVisible)
                        {
                            // An empty warehouse is accepted only if every row that has a ptype is
                            // of type 1. For example, rows of type 1 and 2 set v to 1 and fail.
                            if (string.IsNullOrEmpty(this.Form.Ktype.Text))
                            {
                                int v = 0;
                                foreach (IBillDetailModel item in bmodel.BillDetials)
                                {
                                    if (!string.IsNullOrEmpty(item.PtypeID) && AppUtilsClient.GetPtypeType(item.PtypeID) != 1)//判断是否属于服务商品类型
                                    {
                                        v = 1;
                                        break;
                                    }
                                }
                                if (v == 1)
                                {
                                    e.NetworkFaildInvoke("必须输入仓库！");
                                    return;
                                }
                            }
                            // Identical ids for the two warehouses are rejected.
                            if (bmodel.KtypeID.Equals(bmodel.KtypeID2))
                            {
                                e.NetworkFaildInvoke("同一仓库之间不能配送！");
                                return;
                            }
                        }
                    }
                }
                e.Invoke();
            });
        }
        #endregion
    }
}
