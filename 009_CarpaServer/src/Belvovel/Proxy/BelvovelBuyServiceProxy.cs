/*
 * Client proxy whose calls use the untyped Invoke and the non-generic
 * WebServiceSucceedEventHandler, so no typed reply is read here.
 */
namespace CarpaServer.Belvovel.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class BelvovelBuyServiceProxy : PageServiceProxy
    {

        public BelvovelBuyServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BelvovelBuyService.ajax")
        {
        }
        
        /// <summary>
        /// DownLoadBuy sends an empty HashObject, so the call carries no arguments, while
        /// DownLoadBuyCondition below carries one data entry.
        /// </summary>
        public void DownLoadBuy( WebServiceSucceedEventHandler onSuccess )
        {
            this.Invoke("DownLoadBuy", new HashObject(), onSuccess, null);
        }

        public void DownLoadBuyCondition(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("DownLoadBuyCondition", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
