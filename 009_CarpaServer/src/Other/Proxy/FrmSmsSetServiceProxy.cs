using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmSmsSet page.
    /// </summary>
    public class FrmSmsSetServiceProxy : PageServiceProxy
    {
        public FrmSmsSetServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmSmsSetService.ajax")
        {
        }

        public void SmsSet(Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SmsSet", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }), onSuccess);
        }
    }
}
