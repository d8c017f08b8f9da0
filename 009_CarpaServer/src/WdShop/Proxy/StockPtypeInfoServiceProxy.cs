/*
 * Client proxy for the WdShop StockPtypeInfoService ajax path with one call, DoSyncService.
 */
namespace CarpaServer.WdShop.Proxy    
{    
    public class StockPtypeInfoServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public StockPtypeInfoServiceProxy(): base("CarpaServer/CarpaServer.WdShop.StockPtypeInfoService.ajax") {}

            /// <summary>
            /// The whole list is sent as one entry under "dataList". The handler expects a bool
            /// result.
            /// </summary>
            public void DoSyncService(System.Collections.IList dataList, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("DoSyncService", new Carpa.Collections.HashObject(new string[] { "dataList" }, new object[] { dataList }), onSuccess); }            

            }    
}    
