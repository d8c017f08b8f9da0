using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PriceDiscountTracking page.
    /// </summary>
    public class PriceDiscountTrackingServiceProxy : PageServiceProxy
    {
        public PriceDiscountTrackingServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PriceDiscountTrackingService.ajax")
        {
        }

        public void AddNewCustomPrice(Carpa.Collections.IHashObject ht, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("AddNewCustomPrice", new Carpa.Collections.HashObject(new string[] { "ht" }, new object[] { ht }), onSuccess);
        }

        public void DeleteCustomPrice(Carpa.Collections.IHashObject bt, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteCustomPrice", new Carpa.Collections.HashObject(new string[] { "bt" }, new object[] { bt }), onSuccess);
        }

        public void GetAllPrice(Carpa.Collections.IHashObject arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAllPrice", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public Carpa.Collections.IHashObject ModifyCustomPrice(Carpa.Collections.IHashObject arg0, string resultstr)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ModifyCustomPrice", new Carpa.Collections.HashObject(new string[] { "arg0", "resultstr" }, new object[] { arg0, resultstr }));
        }

        public void ModifyPrice(Carpa.Collections.IHashObject ht, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModifyPrice", new Carpa.Collections.HashObject(new string[] { "ht" }, new object[] { ht }), onSuccess);
        }
    }
}
