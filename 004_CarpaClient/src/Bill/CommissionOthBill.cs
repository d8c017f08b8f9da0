/*
 * Replaces both of BaseBill's validation hooks for commission-type bills. Header checks always
 * include VchPatChLimit; the grid, bill number, header and Sltype checks are added only in the 保存
 * and 暂存 states, and the counterparty/warehouse and audit checks only in 保存. Each row gets only
 * CommissionOthQtyAndTotalValidate. Both validator classes here return an ExecuteInvoker whose
 * delegate either reports one message through e.NetworkFaildInvoke and returns, or calls
 * e.Invoke() when every check passes. The first failing check ends the delegate, so later checks
 * in the same delegate are not reached.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Common;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    public class CommissionOthBill : BaseBill
    {
        public CommissionOthBill(IBillBasePage<GoodsBasePageAction> billBase, CommissionOthBillModel t)
            : base(billBase, t)
        {

        }


        /// <summary>
        ///  获取验证插件
        /// </summary>
        /// <param name="list">基本插件</param>
        /// <returns></returns>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            BillSaveState billSaveState = Action.GoodsBillState.BillSaveState;
            //还没有保存录入要验证
            if (Action.GoodsBillState.BillSaveState == BillSaveState.保存 || Action.GoodsBillState.BillSaveState == BillSaveState.暂存)
            {
                // Unlike BaseBill, grid data is checked regardless of voucher type, but only in 保存
                // or 暂存.
                list.Add(new GridDataValidation(this));
            }
            //保存时检查往来单位和仓库的输入
            if (Action.GoodsBillState.BillSaveState == BillSaveState.保存)
            {
                list.Add(new CommissionOthValidation(this));
            }
            list.Add(new VchPatChLimit(this));
            foreach (IBillDetailModel model in BillModel.BillDetials)
            {
                // Dispatches to this class's AddDetailValidator override, so rows get the
                // commission quantity check instead of BaseBill's row checks.
                AddDetailValidator(model, list);
            }
            if (Action.GoodsBillState.BillSaveState == BillSaveState.保存)
            {
                list.Add(new AuditFinishValidate(this));
            }
            if (billSaveState == BillSaveState.保存 || billSaveState == BillSaveState.暂存)
            {
                // Bill number, header and Sltype checks are all added together in the 保存 and 暂存
                // states, in that order.
                list.Add(new BillNoValidate(this));
                list.Add(new VSFHeaderMustValidate(this));
            }

            if (billSaveState == BillSaveState.保存 || billSaveState == BillSaveState.暂存)
            {
                list.Add(new SltypeValidation(this));
            }
           
            return list;
        }

        /// <summary>
        /// 添加明细验证
        /// </summary>
        /// <param name="model">明细</param>
        /// <param name="list">插件集合</param>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            // Overrides the base row hook completely; none of BaseBill's per-row validators are
            // added for this bill type.
            list.Add(new CommissionOthQtyAndTotalValidate(this, model));
        }
    }
    /// <summary>
    /// Checks that the header counterparty and warehouse are filled in; GetValidator adds it only
    /// in the 保存 state.
    /// </summary>
    public class CommissionOthValidation : GoodsValidation, IExecuteInvoker
    {
        public CommissionOthValidation(GoodsBill bill)
            : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(
                 delegate(Executor e)
                 {
                     IBillClientModel billClientModel = this.GoodsBill.BillModel;
                     // The counterparty is required only while its control is visible; focus is
                     // moved to it before the failure is reported.
                     if (string.IsNullOrEmpty(FormatData.ObjToString(Form.Btype.Text)) && Form.Btype.IsVisible)
                     {
                         Form.Btype.Focus(true);
                         e.NetworkFaildInvoke("必须输入往来单位！");
                         return;
                     }

                     if (string.IsNullOrEmpty(Form.Ktype.Text.Trim()))
                     {

                         // The bill type index passed is 0 when the BillType control is hidden;
                         // the warehouse is demanded only when the header warehouse is blank,
                         // CheckMutiKtype returns false and the warehouse control is visible.
                         if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, billClientModel.VchType, billClientModel.VchCode))
                         {
                             if (Form.Ktype.IsVisible)
                             {
                                 bool hasShow = false;
                                 // Stops at the first row whose GetPtypeType is not 1; if every
                                 // row returns 1, or the bill has no rows, a blank warehouse is
                                 // accepted.
                                 foreach (IBillDetailModel iBillDetailModel in billClientModel.BillDetials)
                                 {
                                     if (AppUtilsClient.GetPtypeType(iBillDetailModel.PtypeID) != 1)
                                     {
                                         hasShow = true;
                                         break;
                                     }
                                 }
                                 if (hasShow)
                                 {
                                     Form.Ktype.Focus(true);
                                     e.NetworkFaildInvoke("必须输入仓库！");
                                     return;
                                 }
                             }
                         }
                     }

                     e.Invoke();
                     return;
                 });
        }
    }

    /// <summary>
    /// Per-row check that combines the multi-warehouse rule, quantity validity, side quantity,
    /// storage position and a qty consistency check.
    /// </summary>
    public class CommissionOthQtyAndTotalValidate : GoodsValidation, IExecuteInvoker
    {
        public CommissionOthQtyAndTotalValidate(GoodsBill bill,IBillDetailModel detailModel)
            : base(bill,detailModel)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(
                 delegate(Executor e)
                 {
                     BillSaveState billSaveState = Action.GoodsBillState.BillSaveState;
                     // A row fails when its product type is not 1, CheckMutiKtype(0, VchType, 0)
                     // returns true, the visible header warehouse is empty, the bill is MutilStock
                     // and the row has no KtypeID.
                     if (AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) != 1
                           && ClientBillUtils.CheckMutiKtype(0, this.GoodsBill.BillModel.VchType, 0)
                           && CustomString.Empty(Form.Ktype.Value.ToString()) && Form.Ktype.IsVisible
                           && this.GoodsBill.BillModel.MutilStock &&
                         string.IsNullOrEmpty(BillDetailModel.KtypeID))
                     {
                         Form.Grid.Focus();
                         (Form.Grid as DataGrid).SetSelectedRowIndex(BillDetailModel.RowIndex - 1, false);
                         (Form.Grid as DataGrid).FocusSelectedRowColumn("kusercode");
                         e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", this.BillDetailModel.RowIndex));
                         return;
                     }
                     else
                     {
                         // CheckSaveBillDataQty returns an error text, or null/empty when the
                         // row's quantities are acceptable; a non-empty text becomes the failure
                         // message.
                         string clearMessage = ClientBillUtils.CheckSaveBillDataQty(BillDetailModel.DetailData, GoodsBill.BillModel.VchType, Form.Grid.Name);
                         if (!string.IsNullOrEmpty(clearMessage))
                         {
                             Form.Grid.Focus();
                             e.NetworkFaildInvoke(clearMessage);
                             return;
                         }
                         else if (BillDetailModel.SideQty < 0 && billSaveState == BillSaveState.保存)
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         else if (billSaveState == BillSaveState.保存 && SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(this.GoodsBill.BillModel.VchType) && BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1
                              && string.IsNullOrEmpty(BillDetailModel.KWtypeID))
                         {
                             this.Form.Grid.Focus();
                             e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", this.BillDetailModel.RowIndex, SysData.KwTypeName));
                             return;
                         }
                         string temp = "";
                         // CheckBillDetaiEqual checks the qty column of this zero-based grid row
                         // and, on failure, writes its message into temp through ref, which is
                         // then reported as is.
                         if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)GoodsBill.BillModel.VchType, BillDetailModel.RowIndex - 1, ref temp, 3, 1))
                         {
                             Form.Grid.Focus();
                             e.NetworkFaildInvoke(temp);
                             return;
                         }

                     }

                     e.Invoke();
                     return;
                 });
        }
    }
}
