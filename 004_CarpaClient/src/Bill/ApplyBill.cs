/*
 * Builds the validator list for ApplyBill and defines the price type check. Which validators are
 * added depends on the current save state and the voucher type. Each detail row also gets its own
 * pair of validators. PriceTypeValidation runs only for sell vouchers. It confirms that the chosen
 * price type is filled in, still exists on the server and still has the displayed name.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Bill.Proxy;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.Proxy;
using CarpaClient.Bill;
using CarpaClient;
using System.Windows.Controls;
using System.Windows;

namespace CarpaClient.Bill
{
    public class ApplyBill : BaseBill
    {
        public ApplyBill(IBillBasePage<GoodsBasePageAction> billBase, ApplyBillModel t)
            : base(billBase, t)
        {

        }

        /// <summary>
        /// Appends to the caller's list and returns that same list. Validators are added in this
        /// order: header checks, one pair per detail row, then the checks that depend on state and
        /// voucher type.
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // The save state is read once, and every state-dependent choice below uses this value.
            BillSaveState state = this.Action.GoodsBillState.BillSaveState;
            list.Add(new PriceTypeValidation(this));
            list.Add(new GridDataValidation(this));
            list.Add(new VchPatChLimit(this));

            if (BillModel.VchType == VchType.VchApply)
            {
                list.Add(new CanSaveDraftAudingBillValidate(this));
            }
            list.Add(new ApplyBillValidation(this));
            // Each detail row adds two validators through AddDetailValidator, so a bill with 3
            // rows adds 6 here.
            foreach (IBillDetailModel item in BillModel.BillDetials)
            {
                AddDetailValidator(item, list);
            }
            // AuditFinishValidate is added only for a plain Save of a voucher that is not
            // VchApply.
            if (state == BillSaveState.Save && BillModel.VchType != VchType.VchApply)
            {
                list.Add(new AuditFinishValidate(this));
            }

            if (BillModel.VchType == VchType.VchSell || BillModel.VchType == VchType.VchRejectedPur)
            {
                list.Add(new VipCardValidation(this));
            }

            // Bill number and required-header checks apply only to Save and Audit;
            // SltypeValidation below uses the same condition.
            if (state == BillSaveState.Save || state == BillSaveState.Audit)
            {
                list.Add(new BillNoValidate(this)); 
                list.Add (new VSFHeaderMustValidate(this)); 
           }
            list.Add(new DateTimeValidation(this));
            if (state == BillSaveState.Save || state == BillSaveState.Audit)
            {
                list.Add(new SltypeValidation(this));
            }

            return list;
        }

        /// <summary>
        /// Called once per detail row: checks the row's useful-life end date, then its quantities
        /// and warehouses.
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            list.Add(new UseFullEndDateValidate(this, model));
            list.Add(new ApplyDetailValidation(this, model));
        }
    }

    /// <summary>
    /// PriceTypeValidation
    /// </summary>
    public class PriceTypeValidation : GoodsValidation, IExecuteInvoker
    {
        public PriceTypeValidation(GoodsBill bill)
            : base(bill)
        {
        }

        #region IExecuteInvoker 成员

        /// <summary>
        /// Vouchers other than sell go straight to e.Invoke. For sell, each failure focuses the
        /// price type box and reports through NetworkFaildInvoke without calling Invoke.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(delegate(Executor e)
            {
                IBillClientModel model = this.GoodsBill.BillModel;

                if (model.VchType == VchType.VchSell)
                {
                    // Either a missing Tag or empty text counts as no price type chosen.
                    if (this.GoodsBill.Form.PriceType.Tag == null || this.GoodsBill.Form.PriceType.Text == "")
                    {
                        this.GoodsBill.Form.PriceType.Focus(true);
                        e.NetworkFaildInvoke("价格方式不能为空！");
                        return;
                    }

                    XwPPriceOrderSetFrmServiceProxy s = new XwPPriceOrderSetFrmServiceProxy();
                    // Server check that the id in Tag still exists.
                    if (!s.IsExistPRTypeId(this.GoodsBill.Form.PriceType.Tag.ToString()))
                    {
                        this.GoodsBill.Form.PriceType.Focus(true);
                        e.NetworkFaildInvoke("该价格方式不存在,可能已经被删除！");
                        return;
                    }

                    GoodsBasePageServiceProxy bs = new GoodsBasePageServiceProxy();
                    // A price type whose server-side name no longer matches the displayed text
                    // gets the same "deleted" message as a missing one.
                    if (this.Form.PriceType.Tag != null && bs.GetPrtypeName(this.Form.PriceType.Tag.ToString()) != this.Form.PriceType.Text)
                    {
                        this.GoodsBill.Form.PriceType.Focus(true);
                        e.NetworkFaildInvoke("该价格方式不存在,可能已经被删除！");
                        return;
                    }
                }
                e.Invoke();
            });
        }

        #endregion
    }
}
