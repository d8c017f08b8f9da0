/*
 * Validates the invoice bill header before the per-row checks run. The unit, issuer, invoice
 * number and invoice serial fields must be filled, checked in that order, and the first empty one
 * is focused and reported by an Exception. In mode 1 it then fills in missing row amounts from the
 * entered quantities. Finally it rejects a bill with no detail rows. Returning null means success.
 */
using System;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaServer;

namespace CarpaClient.Bill
{
    public class InvoiceBillValidation : CarpaClient.Bill.GoodsValidation, IExecuteInvoker
    {
        public InvoiceBillValidation(CarpaClient.Bill.GoodsBill bill)
            : base(bill)
        {
        }
        /// Begin    实现IExecuteInvoker接口
        public ExecuteInvoker BeginInvoke()
        {
            CarpaClient.Bill.IBillClientModel model = GoodsBill.BillModel;//获取编辑界面的model

            //非空验验证
            if (string.IsNullOrEmpty(Form.Btype.Text))
            {
                Form.Btype.Focus();
                throw new Exception("开票单位不能为空！");
            }
            if (string.IsNullOrEmpty(Form.Etype.Text))
            {
                Form.Etype.Focus();
                throw new Exception("开票人不能为空！");
            }
            if (string.IsNullOrEmpty(Form.InvoiceNumber.Text))
            {
                Form.InvoiceNumber.Focus();
                throw new Exception("发票号不能为空！");
            }
            if (string.IsNullOrEmpty(Form.BillInvNumber.Text))
            {
                Form.BillInvNumber.Focus();
                throw new Exception("开票编号不能为空！");
            }
            if (model.InvoiceMode == 1)
            {
                var dateres = Form.Grid.SaveData();
                foreach (Carpa.Collections.HashObject dt in dateres)
                {
                    // Only rows with a non-empty, non-zero curqty and a zero curtotal are filled.
                    // The price is finnototal divided by finnoqty, and curtotal is curqty times
                    // that price.
                    if (!string.IsNullOrEmpty(dt.GetValue<string>("curqty", "")) && dt.GetValue<decimal>("curqty", new decimal(0)) != new decimal(0) && dt.GetValue<decimal>("curtotal", new decimal(0)) == new decimal(0))//赋值本次开票费用
                    {
                        decimal totalprice = FormatData.FormatTotal(dt.GetValue<decimal>("finnototal", new decimal(0))) / FormatData.FormatQty(dt.GetValue<decimal>("finnoqty", new decimal(0)));
                        decimal newprice = FormatData.FormatPrice(totalprice);
                        dt["price"] = newprice;
                        dt["curtotal"] = FormatData.FormatTotal(dt.GetValue<decimal>("curqty", new decimal(0)) * newprice);
                        // The row is written back at the position stored in its __rowIndex value.
                        Form.Grid.ModifyRowData(dt.GetValue<int>("__rowIndex", 0), dt, true);
                    }
                }
                // Refreshes the displayed invoice total from the sum of the curtotal column after
                // all rows are filled.
                Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
            }
            // This check runs after the fill, so a bill with no detail rows fails even in mode 1.
            if (model.BillDetials.Count == 0)
                throw new Exception("表格无有效数据！");
            return null;
        }
        /// End
    }
}
