using Carpa.Net;

namespace CarpaServer.Cloud.Proxy
{
    /// <summary>
    /// The page service of the client's PubWeb page.
    /// </summary>
    public class PubWebServiceProxy : PageServiceProxy
    {
        public PubWebServiceProxy()
            : base("CarpaServer/CarpaServer.Cloud.PubWebService.ajax")
        {
        }

        public void CardNoReg(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CardNoReg", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public string CreatePath(Carpa.Collections.IHashObject data1)
        {
            return base.Invoke<string>("CreatePath", new Carpa.Collections.HashObject(new string[] { "data1" }, new object[] { data1 }));
        }

        public void PunWebSoft(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("PunWebSoft", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
