/*
 * Defines the distribution bill, which builds on the shared bill base and chooses the checks run
 * before it is saved. The bill number check is added only when the bill is new or being edited.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Bill.DistBill
{
    /// <summary>
    /// 配货单
    /// </summary>
    public class DistBill : BaseBill
    {
        public DistBill(IBillBasePage<GoodsBasePageAction> billBase, DistBillModel t)
            : base(billBase, t) { }

        /// <summary>
        /// 获取验证列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // The save state is read once, before any validator is added; it only decides whether
            // the bill number is checked.
            BillSaveState eBillState = this.Action.GoodsBillState.BillSaveState;
            list.Add(new GridDataValidation(this));         //表格验证
            list.Add(new DistBillValidation(this));
            list.Add(new VchPatChLimit(this));
           
            // Other save states skip the bill number check, while the grid, distribution, voucher
            // and date checks are always added.
            if ((eBillState == BillSaveState.EDIT || eBillState == BillSaveState.NEW))
            {
                list.Add(new BillNoValidate(this));
            }
            // The date check is appended last, so it runs after the others when the list is run in
            // order.
            list.Add(new DateTimeValidation(this));
            return list;
        }
    }
}
