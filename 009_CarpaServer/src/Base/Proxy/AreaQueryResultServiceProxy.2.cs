/*
 * Proxy with a single Delete call that sends an item and a pager id together and reports a bool
 * through the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AreaQueryResultServiceProxy : PageServiceProxy
    {

        public AreaQueryResultServiceProxy() :
            base("CarpaServer/CarpaServer.Base.AreaQueryResultService.ajax")
        {
        }

        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string __methodName = "Delete";
            // Both arrays list obj before pagerId, and keeping them aligned keeps each value under
            // its own key.
            string[] __paramNames = new string[] { "obj", "pagerId" };
            object[] __paramValues = new object[] { obj, pagerId };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
