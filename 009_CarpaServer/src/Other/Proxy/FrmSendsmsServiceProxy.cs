using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmSendsms page.
    /// </summary>
    public class FrmSendsmsServiceProxy : PageServiceProxy
    {
        public FrmSendsmsServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmSendsmsService.ajax")
        {
        }

        public void GetSmSContact(Carpa.Collections.IHashObject data2, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> arg1)
        {
            base.Invoke("GetSmSContact", new Carpa.Collections.HashObject(new string[] { "data2", "arg1" }, new object[] { data2, arg1 }));
        }

        public void SmsSendMessage(Carpa.Collections.IHashObject obj3, Carpa.Net.WebServiceSucceedEventHandler<string> arg1)
        {
            base.Invoke("SmsSendMessage", new Carpa.Collections.HashObject(new string[] { "obj3", "arg1" }, new object[] { obj3, arg1 }));
        }
    }
}
