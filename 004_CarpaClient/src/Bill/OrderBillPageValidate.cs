/*
 * Checks one detail row of an order bill before saving. BeginInvoke only builds the check, which
 * runs when the returned invoker is executed. The tests run in a fixed order and stop at the first
 * failure by passing a message to NetworkFaildInvoke. e.Invoke, which lets the save continue, is
 * reached only when every test passes.
 */
using System;
using Carpa.Net;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Bill.Proxy;
using System.Runtime.CompilerServices;
using CarpaClient;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    public class OrderBillPageValidate : GoodsValidation, IExecuteInvoker
    {
        public OrderBillPageValidate(GoodsBill bill, IBillDetailModel detailModel)
            : base(bill, detailModel)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker((e) =>
            {

                IBillClientModel billGeneraCollection = this.GoodsBill.BillModel;

                // A non-empty string is the quantity error message; the grid gets focus so the
                // user lands on the row data.
                string checkStr = ClientBillUtils.CheckSaveBillDataQty(BillDetailModel.DetailData, GoodsBill.BillModel.VchType, Form.Grid.Name, 0);
                if (!string.IsNullOrEmpty(checkStr))
                {
                    Form.Grid.Focus();
                    e.NetworkFaildInvoke(checkStr);
                    return;
                }
                if ((decimal)BillDetailModel.SideQty < 0)
                {
                    e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                    return;
                }

                // Rows with no State must have a positive total, price, discounted total and
                // tax-inclusive total; a zero in any of them fails.
                if (string.IsNullOrEmpty(BillDetailModel.State))
                {
                    if ((BillDetailModel.Total <= 0) || (BillDetailModel.Price <= 0)
                        || (BillDetailModel.DiscountTotal <= 0) || BillDetailModel.HanTaxTotal <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                }

                if (((decimal)BillDetailModel.Discount < 0) || ((decimal)BillDetailModel.Discount == 0))
                {
                    e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10！", BillDetailModel.RowIndex));
                    return;
                }


                // A negative gather total ends the check without calling e.Invoke. Only the
                // payment (FKTZD) and receipt (YSTZD) types report a message.
                if (billGeneraCollection.GatherTotal < 0)
                {
                    if (billGeneraCollection.VchType == VchType.FKTZD)
                    {
                        e.NetworkFaildInvoke("付款金额不允许为负数！");
                        return;
                    }
                    else if (billGeneraCollection.VchType == VchType.YSTZD)
                    {
                        e.NetworkFaildInvoke("收款金额不允许为负数！");
                    }
                    return;
                }

                // The threshold is a tiny positive number rather than zero, so rounding noise in
                // the converted double is not taken as a received quantity.
                if (Convert.ToDouble(BillDetailModel.ToQty) > 0.000000001)
                {
                    e.NetworkFaildInvoke("已经被引用过，有到货数量，不能修改！");
                    return;
                }

                e.Invoke();
            });
        }
    }

}
