/*
 * Builds the invoice bill's list of validation steps: one header check, then one row check per
 * detail line, then a duplicate bill-number check and a date check.
 */
using System.Collections.Generic;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill
{
    public class InvoiceBillBill : BaseBill
    {
        public InvoiceBillBill(IBillBasePage<GoodsBasePageAction> billBase, InvoiceBillMode t)
            : base(billBase, t)
        {
        }

        internal override List<GoodsValidation> Validator
        {
            get
            {
                var list = new List<GoodsValidation>();
                list.Add(new InvoiceBillValidation(this));//验证开票信息
                // A row check is created for each entry in BillModel.BillDetials, so an empty
                // detail list adds no row checks.
                foreach (IBillDetailModel dt in BillModel.BillDetials)
                    list.Add(new InvoiceBillPageValidate(this, dt));
                list.Add(new BillNoValidate(this));//验证单号是否重复
                list.Add(new DateTimeValidation(this));//验证日期是否有效
                return list;
            }
        }
    }
}
