/*
 * Adds one call to USaleAnalyseForListService, which fetches a list by operation type and branch
 * and delivers the IList to the caller's handler.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///USaleAnalyseForListService页面服务代理类
    ///</summary>
    public class USaleAnalyseForListServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///USaleAnalyseForListService页面服务代理类
        ///</summary>
        public USaleAnalyseForListServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.USaleAnalyseForListService.ajax")
        {
            
        }
        public void GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Each key is paired with its value by position in the two arrays, so the arrays must
            // stay in the same order.
            this.Invoke<IList>("GetOperationList", new HashObject(
                new string[] { "opType","branchId" },
                new object[] { opType, branchId }), onSuccess, null);
        }
    }
}
