using Carpa.Net;

namespace CarpaServer.Cloud.Proxy
{
    /// <summary>
    /// The page service of the client's SoftRegister page.
    /// </summary>
    public class SoftRegisterServiceProxy : PageServiceProxy
    {
        public SoftRegisterServiceProxy()
            : base("CarpaServer/CarpaServer.Cloud.SoftRegisterService.ajax")
        {
        }

        public void CardNoReg(Carpa.Collections.IHashObject dogData, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("CardNoReg", new Carpa.Collections.HashObject(new string[] { "dogData" }, new object[] { dogData }), onSuccess);
        }
    }
}
