/*
 * Rejects an order bill with no detail rows by focusing the Btype control and throwing. Otherwise
 * BeginInvoke returns null, so this check takes effect at call time rather than through an
 * invoker.
 */
using System;
using Carpa.Net;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Bill.Proxy;
using System.Runtime.CompilerServices;

namespace CarpaClient.Bill
{
    public class OrderBillValidation : GoodsValidation, IExecuteInvoker
    {
        public OrderBillValidation(GoodsBill bill)
            : base(bill)
        {

        }
        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel billGeneraCollection = this.GoodsBill.BillModel;
            if (billGeneraCollection.BillDetials.Count == 0)
            {
                Form.Btype.Focus(true);
                throw new Exception("表格无有效数据！");
            }
            return null;
        }
    }
}
