/*
 * Before a draft is saved, asks the server whether the bill, identified by voucher type and code,
 * is already audited. If it is, the chain stops with a message; otherwise it continues.
 */
using CarpaClient.Bill;
using System.Json;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.Bill
{
    public class CanSaveDraftAudingBillValidate : GoodsValidation, IExecuteInvoker
    {
        public CanSaveDraftAudingBillValidate(GoodsBill bill)
            : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            var model = GoodsBill.BillModel;
            return new ExecuteInvoker(e =>
            {
                GoodsBill.BillWebService.CheckAuditCanSaveDraft((int)model.VchType, model.VchCode, (bol) =>
                {
                    if (bol)
                    {
                        e.NetworkFaildInvoke("单据已审核，不能修改保存！");
                        return;
                    }
                    e.Invoke();
                });

            });
        }
    }
}
