using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the call record input (Crm/CallInput).
    /// </summary>
    public class CallInputServiceProxy : PageServiceProxy
    {
        public CallInputServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CallInputService.ajax")
        {
        }

        /// <summary>
        /// The text of the member's latest call.
        /// </summary>
        public void GetMemAfftext(string mid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetMemAfftext", new[] { "mid" }, new object[] { mid }, onSuccess);
        }

        /// <summary>
        /// Saves the call record; 0 when done.
        /// </summary>
        public int SaveData(IHashObject data)
        {
            return Invoke<int>("SaveData", new[] { "data" }, new object[] { data });
        }
    }
}
