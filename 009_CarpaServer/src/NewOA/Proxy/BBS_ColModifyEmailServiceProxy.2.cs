/*
 * Proxy whose single call, BBSEmail, wraps one hash object under the key "obj" and reports a bool
 * through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy 
{
    public class BBS_ColModifyEmailServiceProxy : PageServiceProxy 
    {

        public BBS_ColModifyEmailServiceProxy() :
            base("CarpaServer/CarpaServer.NewOA.BBS_ColModifyEmailService.ajax") 
        {
        }

        /// <summary>
        /// No returning overload exists, so callers must wait for the callback to learn the
        /// outcome.
        /// </summary>
        public void BBSEmail(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string __methodName = "BBSEmail";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
