/*
 * Builds the ordered list of validation plugins a goods bill runs, chosen by the bill's save
 * state, its current operation and its voucher type. Each read of Validator creates an empty list
 * and hands it to GetValidator. GetValidator appends the bill-level checks and calls
 * AddDetailValidator once per detail row to append that row's checks. Both methods are virtual, so
 * a subclass can replace either the whole bill-level set or only the per-row set. The list order
 * is the order in which checks are added.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;

namespace CarpaClient.Bill
{
    /// <summary>
    /// A goods bill whose validation set is assembled through two overridable hooks;
    /// CommissionOthBill derives from it and replaces both.
    /// </summary>
    public class BaseBill : GoodsBill
    {
        public BaseBill(IBillBasePage<GoodsBasePageAction> billBase, BillModel t)
            : base(billBase, t)
	    {

	    }


        /// <summary>
        ///  获取验证插件
        /// </summary>
        /// <param name="list">基本插件</param>
        /// <returns></returns>
        public virtual List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            //保存状态
            BillSaveState billSaveState = Action.GoodsBillState.BillSaveState;
            //当前操作
            BillCurrentState billCurrentState = Action.GoodsBillState.BillCurrentState;
            // Grid data validation is left out for the five voucher types listed; every other
            // voucher type gets it as the first bill-level check.
            if (!VchTypeHelper.CheckExists(BillModel.VchType,
                                          VchType.成本调整单, VchType.拆装单, VchType.零售汇总调价单,
                                          VchType.零售调价单, VchType.组装拆卸单))
            {
                list.Add(new GridDataValidation(this));
            }
            //保存时检查单仓库
            if (billSaveState == BillSaveState.保存)
            {
                list.Add(new SingleWarehouseValidation(this));
            }

            // VchPatChLimit is added in every save state and for every voucher type.
            list.Add(new VchPatChLimit(this));
            // Row checks are added after the header checks and before the date and total checks,
            // one batch per row in BillDetials order; a bill with no rows adds none here.
            foreach (IBillDetailModel model in BillModel.BillDetials)
            {
                AddDetailValidator(model, list);
            }
            list.Add(new DateTimeValidation(this));
            list.Add(new TopTotalValidate(this));
            //保存
            if (billSaveState == BillSaveState.保存)
            {
                list.Add(new VSFHeaderMustValidate(this));
                list.Add(new AuditFinishValidate(this));
                // In the 保存 state, only purchase orders and purchase booking orders get the
                // credit-limit check.
                if (BillModel.VchType == VchType.采购单 || BillModel.VchType == VchType.采购订货单)
                {
                    list.Add(new CheckArLimitValidation(this));
                }
            }
            // The bill number check is added only in the 保存 and 暂存 states; any other state skips
            // it.
            if (billSaveState == BillSaveState.保存||billSaveState == BillSaveState.暂存)
            {
                list.Add(new BillNoValidate(this));
            }
            list.Add(new GatherTotalValidation(this));//检查金额是否溢出
            //有会员卡时需要检查会员卡余额
            if (VchTypeHelper.CheckExists(BillModel.VchType, VchType.采购单, VchType.商品调拨单) &&
              !string.IsNullOrEmpty(Convert.ToString((Form.lblVipCardID as EditControl).Value)))
            {
                // Added only for 采购单 and 商品调拨单, and only when the value of the lblVipCardID edit
                // control converts to a non-empty string.
                list.Add(new VipCardValidation(this));
            }
            //暂存状态验证
            if (billSaveState == BillSaveState.暂存)
            {
                // The header check and the purchase credit-limit check are added here for 暂存,
                // mirroring the 保存 block above; the save states are exclusive, so each is added at
                // most once per build.
                list.Add(new VSFHeaderMustValidate(this));
                //开单
                if (billCurrentState == BillCurrentState.开单 ||
                    billCurrentState == BillCurrentState.审核)
                {
                    list.Add(new CanSaveDraftAudingBillValidate(this));
                }
                if (BillModel.VchType == VchType.采购单 || BillModel.VchType == VchType.采购订货单)
                {
                    list.Add(new CheckArLimitValidation(this));
                }
            }
            return list;
        }

        /// <summary>
        /// 添加明细验证
        /// </summary>
        /// <param name="model">明细</param>
        /// <param name="list">插件集合</param>
        public virtual  void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            BillSaveState billSaveState = Action.GoodsBillState.BillSaveState;
            //当前操作
            BillCurrentState billCurrentState = Action.GoodsBillState.BillCurrentState;

            //保存时需判断是否为多仓库
            if (billSaveState == BillSaveState.保存)
            {
                // The multi-warehouse and quantity/total row checks apply only in 保存, while the
                // assist quantity, batch and end-date checks are added for every row in any state.
                list.Add(new MultWarehouseValidation(this, model));
            }
            list.Add(new AssistQtyValidate(this, model));
            if (billSaveState == BillSaveState.保存)
            {
                list.Add(new QtyAndTotalValidate(this, model));
            }
            list.Add(new BatchBillValidate(this, model));
            list.Add(new UseFullEndDateValidate(this, model));
        }

        /// <summary>
        /// 验证方法
        /// </summary>
        internal override List<GoodsValidation> Validator
        {
            get
            {
                // A new list is built on each read, so a save-state change between reads is
                // reflected and no validator instance is shared between runs.
                List<GoodsValidation> goodsValidations = new List<GoodsValidation>();
                goodsValidations = GetValidator(goodsValidations);
                return goodsValidations;
            }
        }
    }
}
