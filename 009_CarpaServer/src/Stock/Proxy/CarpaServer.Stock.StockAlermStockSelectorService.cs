/*
 * Proxy for the StockAlermStockSelectorService endpoint with one call, CheckStockAlerm, which
 * passes an IList result to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Stock.Proxy{
public class StockAlermStockSelectorServiceProxy : PageServiceProxy{
public StockAlermStockSelectorServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockAlermStockSelectorService.ajax"){
}
    /// <summary>
    /// 检查是否存在库存预警
    /// </summary>
    /// <param name="strStockList">库存编号集合用","来隔开</param>
    /// <returns>预警库存</returns>
    public void CheckStockAlerm(string strStockList, WebServiceSucceedEventHandler<IList> onSuccess){
            // This class neither splits nor checks the list. A value such as "1,2,3" is sent
            // exactly as given, as one string.
            IHashObject hashObject = new HashObject(new String[] { "strStockList" }, new Object[] { strStockList });
            Invoke<IList>("CheckStockAlerm", hashObject, onSuccess, null);
      }
}
}
