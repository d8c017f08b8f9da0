using System;
using Carpa.Silverlight.Base.Scheme.Bill;
using Carpa.Silverlight.Base.Scheme;
using Carpa.Silverlight.Base.Scheme.DataAccess;
using Carpa.Net;
using Carpa.Silverlight.Base;
using CarpaClient.Bill;
using CarpaClientScheme.Bill;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using CarpaServerScheme.Product.Proxy;
using CarpaClient.Util;
using Carpa.Collections;
using CarpaClientScheme;
using CarpaClientScheme.Departure;
using CarpaClientScheme.DataAccess;
using Carpa.Silverlight.Base.SystemInit;
using Galbenia.Windows.Common;
using CarpaServerScheme.Product;
using CarpaServerScheme.Bill.Proxy;
using CarpaServer.System.Proxy;
using CarpaServerScheme.Receipt;
using CarpaServerScheme.Receipt.Proxy;
using Carpa.Json;
using System.Runtime.CompilerServices;
using CarpaServerScheme.DataAccess.Proxy;
using CarpaClientScheme.Product;
using CarpaServerScheme.Fdate;
using CarpaClientScheme.Storage;
using CarpaClientScheme.Fdate;
using CarpaClient.Storage;
using CarpaClientScheme.Payee;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.XiWa;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Header check that rejects a bill with no detail rows.
    /// </summary>
    public class OrderBillValidation : GoodsValidation, IExecuteInvoker
    {
        public OrderBillValidation(GoodsBill bill)
            : base(bill)
        {

        }
        /// <summary>
        /// Fails by throwing, before any invoker is created; returning null means there is no
        /// deferred step when rows exist.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel billGeneraCollection = this.GoodsBill.BillModel;
            if (billGeneraCollection.BillDetials.Count == 0)
            {
                // Focus goes to the Btype field before the throw, so it lands there when the error
                // is shown.
                Form.Btype.Focus(true);
                throw new Exception("表格无有效数据！");
            }
            return null;
        }
    }
}
