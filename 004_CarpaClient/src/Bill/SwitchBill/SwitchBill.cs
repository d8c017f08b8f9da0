/*
 * Save-time setup for switch bills. GetValidator appends the ordered validator set for the bill
 * type and save state to the caller's list. GHD bills get the processing-fee validation. Other
 * types get credit-limit, date, gather-total and header-field checks instead. Audit and
 * bill-number checks depend on the current save state. AddDetailValidator adds nothing, so these
 * bills have no per-row validators.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Common;

using System;

namespace CarpaClient.Bill.SwitchBill
{
    ///<summary>换货单（换出/换入）</summary>
    public class SwitchBill : BaseBill
    {
        ///<summary>构造函数</summary>
        ///<param name="billBase"></param>
        ///<param name="t">换货单数据</param>
        public SwitchBill(IBillBasePage<GoodsBasePageAction> billBase, SwitchBillModel t)
            : base(billBase, t)
        {
        }

        ///<summary>得到验证项集合</summary>
        ///<param name="list">验证项集合</param>
        ///<returns>验证项集合</returns>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // The save state is read once here. The EditAudit checks below read the same property
            // again.
            BillSaveState saveState = Action.GoodsBillState.BillSaveState;
            if (BillModel.VchType == VchType.GHD)
            {
                // Both branches start with the switch-amount and warehouse checks, followed by
                // SwitchBillValidation.
                list.Add(new GetBtypeCanHHTotalValidation(this));
                list.Add(new StockValidation(this));
                list.Add(new SwitchBillValidation(this));
                list.Add(new CommissionOthFinValidation(this));
                list.Add(new VchPatChLimit(this));
                // Only EditAudit adds the audit-finish and top-total checks.
                if (this.Action.GoodsBillState.BillSaveState == BillSaveState.EditAudit)
                {
                    list.Add(new AuditFinishValidate(this));
                    list.Add(new TopTotalValidate(this));
                }
                // The two identical conditions in a row add the bill-number check before the
                // Sltype check in both edit states, so the Sltype check comes last.
                if (saveState == BillSaveState.EditAudit || saveState == BillSaveState.EditUnaudit)
                {
                    list.Add(new BillNoValidate(this));
                }
                if (saveState == BillSaveState.EditAudit || saveState == BillSaveState.EditUnaudit)
                {
                    list.Add(new SltypeValidation(this));
                }
            }
            else
            {

                list.Add(new GetBtypeCanHHTotalValidation(this));
                list.Add(new StockValidation(this));
                // Non-GHD bills check the credit limit in place of the processing-fee split.
                list.Add(new CheckArLimitValidation(this));
                list.Add(new SwitchBillValidation(this));
                list.Add(new VchPatChLimit(this));
                list.Add(new DateTimeValidation(this));
                list.Add(new GatherTotalValidation(this));
                if (this.Action.GoodsBillState.BillSaveState == BillSaveState.EditAudit)
                {
                    list.Add(new AuditFinishValidate(this));
                    list.Add(new TopTotalValidate(this));
                }
                if (saveState == BillSaveState.EditAudit || saveState == BillSaveState.EditUnaudit)
                {
                    list.Add(new BillNoValidate(this));
                    // The VSF header-field check is added only for non-GHD bills being edited.
                    list.Add(new VSFHeaderMustValidate(this));
                }
                if (saveState == BillSaveState.EditAudit || saveState == BillSaveState.EditUnaudit)
                {
                    list.Add(new SltypeValidation(this));
                }
            }
            // Returns the same list instance it received, now extended.
            return list;
        }


        ///<summary>明细验证</summary>
        ///<param name="model">当前行数据</param>
        ///<param name="list">验证组</param>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        { }


    }
}
