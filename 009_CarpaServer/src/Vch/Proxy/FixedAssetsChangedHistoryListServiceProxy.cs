/*
 * Client proxy with two asynchronous calls that each send one IList under the key list and differ
 * in reply type.
 */
namespace CarpaServer.Vch.Proxy{

    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;

    public class FixedAssetsChangedHistoryListServiceProxy : PageServiceProxy
    {

        public FixedAssetsChangedHistoryListServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FixedAssetsChangedHistoryListService.ajax")
        {
        }
        
        /// <summary>
        /// doVoucher reads an IList reply, while doDeletedBill below reads an IHashObject; both
        /// pass null as the final Invoke argument.
        /// </summary>
        public void doVoucher( IList list ,WebServiceSucceedEventHandler<IList> onSuccess )
        {
            this.Invoke<IList>("doVoucher", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
        
        public void doDeletedBill( IList list ,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("doDeletedBill", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
    }
}
