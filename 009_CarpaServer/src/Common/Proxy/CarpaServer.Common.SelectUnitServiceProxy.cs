/*
 * Points a page service proxy at the SelectUnitService ajax endpoint and offers GetData in two
 * forms. Both forms send one object under the key "obj" and expect a hash object rather than a
 * list. One form passes that result to a handler, and the other returns it.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class SelectUnitServiceProxy : PageServiceProxy
    {
        public SelectUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SelectUnitService.ajax") { }



		/// <summary>
		/// The hash object result is handed to onSuccess, and the method itself returns nothing.
		/// </summary>
		public void GetData(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetData";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the hash object from Invoke directly instead of using a handler.
		/// </summary>
		public Carpa.Collections.IHashObject GetData(Carpa.Collections.IHashObject obj)
		{
			string methodName = "GetData";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			return base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values));
		}
    }
}
