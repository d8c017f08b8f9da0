/*
 * Proxy for the security key management service, with all four operations keyed by a single
 * etypeID value. EnableBind, DisableBind and CancelBind take a non-generic callback and so receive
 * no typed result. GetUserRank has both a callback overload and one that returns the string from
 * Invoke<string> directly. Each call builds a fresh HashObject, so nothing is shared between
 * calls.
 */
using Carpa.Net;

namespace CarpaServer.DoubleCheck.Proxy
{
    public class SecurityKeyManagementServiceProxy : PageServiceProxy
    {
        public SecurityKeyManagementServiceProxy()
            : base("CarpaServer/CarpaServer.DoubleCheck.SecurityKeyManagementService.ajax")
        {
        }

        public void EnableBind(string etypeID, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("EnableBind", new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID }), onSuccess);
        }

        public void DisableBind(string etypeID, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DisableBind", new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID }), onSuccess);
        }

        public void GetUserRank(string etypeID, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("GetUserRank", new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID }), onSuccess);
        }

        /// <summary>
        /// Sends the same operation name and key as the overload above, but returns the string to
        /// the caller instead of to a handler.
        /// </summary>
        public string GetUserRank(string etypeID)
        {
            return base.Invoke<string>("GetUserRank", new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID }));
        }

        public void CancelBind(string etypeID, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("CancelBind", new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID }), onSuccess);
        }
    }
}
