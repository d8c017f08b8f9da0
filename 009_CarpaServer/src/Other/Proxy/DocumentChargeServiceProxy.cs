using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentCharge page.
    /// </summary>
    public class DocumentChargeServiceProxy : PageServiceProxy
    {
        public DocumentChargeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.DocumentChargeService.ajax")
        {
        }

        public void DocumentChargeMul(Carpa.Collections.IHashObject inparms, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DocumentChargeMul", new Carpa.Collections.HashObject(new string[] { "inparms" }, new object[] { inparms }), onSuccess);
        }
    }
}
