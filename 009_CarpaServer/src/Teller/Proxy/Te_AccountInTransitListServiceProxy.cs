using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Teller.Te_AccountInTransitListService: the list of items in transit.
    /// </summary>
    public class Te_AccountInTransitListServiceProxy : PageServiceProxy
    {
        public Te_AccountInTransitListServiceProxy() : base("CarpaServer/CarpaServer.Teller.Te_AccountInTransitListService.ajax")
        {
        }

        /// <summary>
        /// Deletes the item in transit given by its row data.
        /// </summary>
        public void DeleteData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
