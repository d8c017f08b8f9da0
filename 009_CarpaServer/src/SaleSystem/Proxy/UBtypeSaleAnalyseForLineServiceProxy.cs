/*
 * Wraps UBtypeSaleAnalyseForLineService with one call, GetOperationList. It sends opType and
 * branchId and hands an IList result to the callback.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    public class UBtypeSaleAnalyseForLineServiceProxy : PageServiceProxy
    {
        public UBtypeSaleAnalyseForLineServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UBtypeSaleAnalyseForLineService.ajax")
        {
        }

        /// <summary>
        /// The key here is "branchId" with a capital I, unlike the "branchid" key used by the POS
        /// proxy calls.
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
