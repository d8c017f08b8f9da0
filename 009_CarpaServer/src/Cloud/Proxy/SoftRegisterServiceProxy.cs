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

        /// <summary>
        /// Whether the dongle of dogData was already taken, so that a verification code is needed.
        /// </summary>
        public void CardNoReg(Carpa.Collections.IHashObject dogData, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CardNoReg", new Carpa.Collections.HashObject(new string[] { "dogData" }, new object[] { dogData }), onSuccess);
        }

        /// <summary>
        /// Sends the dongle registration in data (its "regtype": "regno" or "cardno"); onSuccess
        /// gets the server's answer ("code", negative on refusal, and "msg").
        /// </summary>
        public void RegSoftDog(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("RegSoftDog", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
