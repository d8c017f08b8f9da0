/*
 * Wraps UQuerySaleDetailForListService with one call, GetOperationList. Its method name, keys and
 * IList result type match the same call in UBtypeSaleAnalyseForLineServiceProxy.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    public class UQuerySaleDetailForListServiceProxy : PageServiceProxy
    {
        public UQuerySaleDetailForListServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleDetailForListService.ajax")
        {
        }

        /// <summary>
        /// opType and branchId are forwarded unchanged. A null or empty value is not checked here.
        /// </summary>
        public void GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            this.Invoke<IList>("GetOperationList", 
                               new HashObject("opType" , opType,
                    "branchId" , branchId), 
                               onSuccess, 
                               null);
        }



    }
}
