using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's ConditonErpbill page.
    /// </summary>
    public class ConditonErpbillServiceProxy : PageServiceProxy
    {
        public ConditonErpbillServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.ConditonErpbillService.ajax")
        {
        }

        public System.Collections.IList LoadShopName()
        {
            return base.Invoke<System.Collections.IList>("LoadShopName", new Carpa.Collections.HashObject());
        }

        public void SavaData(bool saveData, string userID, string beginDate, string endDate, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "saveData", "userID", "beginDate", "endDate" }, new object[] { saveData, userID, beginDate, endDate }), onSuccess);
        }
    }
}
