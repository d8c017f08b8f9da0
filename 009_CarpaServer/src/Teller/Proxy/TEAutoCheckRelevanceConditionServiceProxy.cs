/*
 * Saves one data object through the remote doSave call. The object is wrapped under the key
 * "data", and the integer result goes to onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    public class TEAutoCheckRelevanceConditionServiceProxy : PageServiceProxy
    {


        public TEAutoCheckRelevanceConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Teller.TEAutoCheckRelevanceConditionService.ajax")
        {

        }

        public void doSave(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("doSave", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

    }
}
