/* 盘点单生成未盘点明细
 * 交易系统(Trade)->进销存库存(Stock)->盘点单生成未盘点明细服务端
*/

using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Messages;
using Carpa.Collections;
using Carpa.Data.Query;
using Carpa.Data;
using Carpa.Net;
using Carpa.Enums;
using Carpa.Formula;

namespace CarpaServer.Stock.Proxy {
    /// <summary>
    /// Proxy for UnStockCheckListService with one declared operation, Auto.
    /// </summary>
    public class UnStockCheckListServiceProxy : Carpa.Net.PageServiceProxy {
        public UnStockCheckListServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.UnStockCheckListService.ajax") {
        }
        public void Auto(IHashObject row, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The row is sent whole under 'row', and the server's IList reaches onSuccess. There
            // is no synchronous overload, so callers must work inside the handler.
            base.Invoke<IList>("Auto", new HashObject(new String[] { "row" }, new Object[] { row }), onSuccess, null);
        }
    }
}
