/*
 * Proxy for the AcTellerSignService .ajax path. Its one call, Sign, sends a caller-built hash
 * object under the key "data", passes null as Invoke's last argument, and hands the integer reply
 * to onSuccess.
 */
namespace CarpaServer.AC.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AcTellerSignServiceProxy : PageServiceProxy
    {
        public AcTellerSignServiceProxy() : base("CarpaServer/CarpaServer.AC.AcTellerSignService.ajax")
        {
        }

        public void Sign(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string functionName = "Sign";
            string[] propertyNames = new string[] { "data" };
            object[] propertyValues = new object[] { data };
            base.Invoke<int>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
