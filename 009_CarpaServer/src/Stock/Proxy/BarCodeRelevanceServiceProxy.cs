/*
 * Client proxy whose saveData call sends one data entry and reports the bool reply to onSuccess;
 * there is no overload that returns the reply.
 */
namespace CarpaServer.Stock.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class BarCodeRelevanceServiceProxy : PageServiceProxy
    {

        public BarCodeRelevanceServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.BarCodeRelevanceService.ajax")
        {
        }

        public void saveData(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("saveData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
