using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's LableAutoPrintSet page (goods whose labels print by
    /// themselves).
    /// </summary>
    public class LableAutoPrintSetServiceProxy : PageServiceProxy
    {
        public LableAutoPrintSetServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.LableAutoPrintSetService.ajax")
        {
        }

        public void GetLableAutoPrintPtype(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetLableAutoPrintPtype", new HashObject(), onSuccess, null);
        }

        public void GetSelectedPtypeList(IHashObjectList selectedSource, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetSelectedPtypeList", new HashObject(new string[] { "selectedSource" }, new object[] { selectedSource }), onSuccess, null);
        }

        public void SaveSettings(IList data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveSettings", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
