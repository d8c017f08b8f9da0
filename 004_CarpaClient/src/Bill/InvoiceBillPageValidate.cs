/*
 * Checks one invoice detail row before the bill is saved and stops at the first problem by
 * throwing an Exception whose message is shown to the user. Returning null means the row passed.
 * Before throwing, it selects the failing grid row and usually focuses the column to correct. The
 * checks run in this order: the invoice type must match the type recorded for the voucher, a
 * quantity and an amount must be entered, their signs must agree with the uninvoiced figures, and
 * in mode 1 the remaining quantity and amount must reach zero together. Some failures first refill
 * the row's price, amount and remainder from the uninvoiced figures, so the user can review them
 * and save again.
 */
using System;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;

namespace CarpaClient.Bill
{
    public class InvoiceBillPageValidate : CarpaClient.Bill.GoodsValidation, IExecuteInvoker
    {
        public InvoiceBillPageValidate(CarpaClient.Bill.GoodsBill bill, IBillDetailModel detailModel)
            : base(bill, detailModel)
        {

        }

        /// Begin    实现IExecuteInvoker接口
        public ExecuteInvoker BeginInvoke()
        {
            CarpaClient.Bill.IBillClientModel model = GoodsBill.BillModel;
            string vchcode = BillDetailModel.VchCode;
            int dlyorder = FormatData.ObjToInt32(BillDetailModel.DlyOrder);
            // A result of -1 is treated as no earlier invoice type, so the type check is skipped.
            int lastinvoicetype = Service.GetLastInvoiceType(vchcode);
            if (lastinvoicetype != -1)
            {
                // Both sides are compared as strings, so the bill's InvoiceType and the int need
                // not share a type. The message uses the earlier type as an index into the
                // InvoiceType items to get its text.
                if (!model.InvoiceType.ToString().Equals(lastinvoicetype.ToString()))
                {
                    // The detail's RowIndex is one higher than the grid's selection index, which
                    // is why every check below subtracts one.
                    Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                    throw new Exception(String.Format("此单据已按{0}类型开过发票！", Form.InvoiceType.Items[lastinvoicetype].Text));
                }
            }
            // In mode 1 a quantity is required. In other modes a zero quantity is allowed and only
            // the amount is checked.
            if (BillDetailModel.CurQty == 0 && model.InvoiceMode == 1)
            {
                Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                Form.Grid.FocusSelectedRowColumn("curqty");
                throw new Exception("必须输入本次开票数量！");
            }
            if (BillDetailModel.CurTotal == 0)
            {
                Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                Form.Grid.FocusSelectedRowColumn("curtotal");
                Carpa.Collections.IHashObject data = Form.Grid.SelectedRowData;
                // Only rows whose ptypetype is "1" get an amount filled in here. The price is the
                // uninvoiced total divided by the uninvoiced quantity. For example, finnototal 100
                // and finnoqty 4 give a price of 25, so curqty 2 gives curtotal 50 and nototal 50.
                if (data.ContainsKey("ptypetype") && data["ptypetype"].ToString().Equals("1"))
                {
                    decimal curqty = FormatData.FormatQty(FormatData.ObjToDecimal(data["curqty"]));
                    decimal formatprice = FormatData.FormatPrice(FormatData.FormatTotal(FormatData.ObjToDecimal(data["finnototal"])) / FormatData.FormatQty(FormatData.ObjToDecimal(data["finnoqty"])));
                    Form.Grid.SelectedRowData["curtotal"] = FormatData.FormatTotal(curqty * formatprice);
                    Form.Grid.SelectedRowData["price"] = formatprice;
                    Form.Grid.SelectedRowData["nototal"] = FormatData.FormatTotal(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnototal"])) - FormatData.FormatTotal(curqty * formatprice);
                    // Writes the edited values back into the grid row and refreshes the displayed
                    // invoice total from the sum of the curtotal column.
                    Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, Form.Grid.SelectedRowData, true);
                    Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
                }
                // The exception is thrown even after the fill, so the save stops and the user can
                // check the computed amount and save again.
                throw new Exception("必须输入本次开票金额！");
            }
            // A zero uninvoiced figure passes both sign checks. Only opposite non-zero signs fail,
            // for example curqty 3 against finNoQty -5.
            if (BillDetailModel.CurQty != 0)
            {
                if ((BillDetailModel.CurQty > 0 && BillDetailModel.finNoQty < 0) || (BillDetailModel.CurQty < 0 && BillDetailModel.finNoQty > 0))
                {
                    Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                    Form.Grid.FocusSelectedRowColumn("curqty");
                    throw new Exception("开票金额与未开票金额数值符号不一致！");
                }
            }
            if (BillDetailModel.CurTotal != 0)
            {
                if ((BillDetailModel.CurTotal > 0 && BillDetailModel.finNoTotal < 0) || (BillDetailModel.CurTotal < 0 && BillDetailModel.finNoTotal > 0))
                {
                    Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                    Form.Grid.FocusSelectedRowColumn("curqty");
                    throw new Exception("开票金额与未开票金额数值符号不一致！");
                }
            }
            // In mode 1, a zero remaining quantity with a non-zero remaining amount is rejected.
            // The row's amount is first recomputed with the same price formula, and then the error
            // is raised.
            if (BillDetailModel.NoQty == 0 && BillDetailModel.NoTotal != 0 && model.InvoiceMode == 1)
            {
                Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                Form.Grid.FocusSelectedRowColumn("curtotal");
                decimal curqty = FormatData.FormatQty(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["curqty"]));
                decimal formatprice = FormatData.FormatPrice(FormatData.FormatTotal(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnototal"])) / FormatData.FormatQty(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnoqty"])));
                Form.Grid.SelectedRowData["curtotal"] = FormatData.FormatTotal(curqty * formatprice);
                Form.Grid.SelectedRowData["price"] = formatprice;
                Form.Grid.SelectedRowData["nototal"] = FormatData.FormatTotal(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnototal"])) - curqty * formatprice;
                Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, Form.Grid.SelectedRowData, true);
                Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
                throw new Exception("余数为零时余额也应为零，请重新输入！");
            }
            // This is the mirror case: a zero remaining amount while quantity is still left. It
            // uses the same recomputation but focuses the quantity column instead.
            if (BillDetailModel.NoTotal == 0 && BillDetailModel.NoQty != 0 && model.InvoiceMode == 1)
            {
                Form.Grid.SelectedRowIndex = BillDetailModel.RowIndex - 1;
                Form.Grid.FocusSelectedRowColumn("curqty");
                decimal curqty = FormatData.FormatQty(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["curqty"]));
                decimal formatprice = FormatData.FormatPrice(FormatData.FormatTotal(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnototal"])) / FormatData.FormatQty(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnoqty"])));
                Form.Grid.SelectedRowData["curtotal"] = FormatData.FormatTotal(curqty * formatprice);
                Form.Grid.SelectedRowData["price"] = formatprice;
                Form.Grid.SelectedRowData["nototal"] = FormatData.FormatTotal(FormatData.ObjToDecimal(Form.Grid.SelectedRowData["finnototal"])) - curqty * formatprice;
                Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, Form.Grid.SelectedRowData, true);
                Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
                throw new Exception("余额为零时余数也应为零，请重新输入！");
            }
            // Null means the row passed every check.
            return null;
        }
        /// End
    }
}
