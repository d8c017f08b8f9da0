/*
 * Account bill controller built on BaseBill with an AccountBillModel. It supplies the validators
 * for the bill, chosen by the bill's current save state.
 */
#region using 引入的资源
using CarpaClient.Bill;
using System;
using System.Collections.Generic;
#endregion

namespace CarpaClient.Bill.AccountBill
{
    /// <summary>
    /// 账务单控制器
    /// </summary>
    public  class AccountBill:BaseBill
    {
        public AccountBill(IBillBasePage<GoodsBasePageAction> billBase, AccountBillModel t)
            : base(billBase, t)
        {
        }

        /// <summary>
        /// Appends to the caller's list in a fixed order and returns it. AuditFinishValidate is
        /// added only in AUDIT state. VchPatChLimit, GridDataValidation, AccountBillValidation and
        /// DateTimeValidation come next, and BillNoValidate is added only in AUDIT or ADD state.
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            CarpaServer.Common.Proxy.BillSaveState saveState = this.Action.GoodsBillState.BillSaveState;
            if (saveState == CarpaServer.Common.Proxy.BillSaveState.AUDIT)
            {
                list.Add(new AuditFinishValidate(this));//已经审核不能再操作
            }
            list.Add(new VchPatChLimit(this));
            list.Add(new GridDataValidation(this));//判断是否录入
            list.Add(new AccountBillValidation(this));//验证必输项
            list.Add(new DateTimeValidation(this));
            if (saveState == CarpaServer.Common.Proxy.BillSaveState.AUDIT || saveState == CarpaServer.Common.Proxy.BillSaveState.ADD)
            {
                list.Add(new BillNoValidate(this));
            }
            return list;
        }

        /// <summary>
        /// 验证明细表
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {

        }
    }
}
