/*
 * Wraps two calls to PosCountChangeService, OtherPosBillJC and PosBillJC, which take the same
 * arguments. Each sends the selected rows as an IList and a branch id under the keys
 * "SelectedItems" and "branchid", with the id key all lowercase. Both report a string result
 * through onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
    public class PosCountChangeServiceProxy : PageServiceProxy
    {
        public PosCountChangeServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosCountChangeService.ajax")
        {
        }

        public void OtherPosBillJC(IList SelectedItems, string branchid, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            this.Invoke<string>("OtherPosBillJC", 
                                new HashObject("SelectedItems" , SelectedItems,
                    "branchid" , branchid), 
                                onSuccess, 
                                null);
        }

        /// <summary>
        /// Differs from OtherPosBillJC above only in the remote method name string it passes to
        /// Invoke.
        /// </summary>
        public void PosBillJC(IList SelectedItems, string branchid, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            this.Invoke<string>("PosBillJC", 
                                new HashObject("SelectedItems" , SelectedItems,
                    "branchid" , branchid), 
                                onSuccess, 
                                null);
        }



    }
}
