/*
 * Proxy for the oftenUsingFuncTopService. RemoveData and Addmenu each send a payload plus an int
 * type under named keys and receive a list back through onSuccess, with null as Invoke's last
 * argument.
 */
namespace CarpaServer.Common.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class oftenUsingFuncTopServiceProxy : PageServiceProxy
    {
        public oftenUsingFuncTopServiceProxy() : base("CarpaServer/CarpaServer.Common.oftenUsingFuncTopService.ajax")
        {
        }

        public void RemoveData(string menuidList, int type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string functionName = "RemoveData";
            // RemoveData takes the menu ids as one string under "menuidList", whereas Addmenu
            // takes a list.
            string[] propertyNames = new string[] { "menuidList", "type" };
            object[] propertyValues = new object[] { menuidList, type };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void Addmenu(System.Collections.IList _params, int type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string functionName = "Addmenu";
            // The key keeps the parameter's leading underscore, "_params", exactly as written.
            string[] propertyNames = new string[] { "_params", "type" };
            object[] propertyValues = new object[] { _params, type };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
