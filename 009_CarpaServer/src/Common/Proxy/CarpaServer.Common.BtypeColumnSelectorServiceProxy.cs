/*
 * Points a page service proxy at the BtypeColumnSelectorService ajax endpoint. GetBtypeAll sends
 * one parameter object and delivers a list through a handler. ToCustomCheck comes in a handler
 * form and a returning form. Both ToCustomCheck forms send the same four named values and expect a
 * list.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class BtypeColumnSelectorServiceProxy : PageServiceProxy
    {
        public BtypeColumnSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.BtypeColumnSelectorService.ajax") { }



		/// <summary>
		/// The single key "pageParams" carries the whole parameter object, and the list comes back
		/// only through onSuccess.
		/// </summary>
		public void GetBtypeAll(Carpa.Collections.IHashObject pageParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetBtypeAll";
			string[] keys = new string[] { "pageParams" };
			object[] values = new object[] { pageParams };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}


		public void ToCustomCheck(string etypeID, string typeid, string typename, bool btypeAll, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ToCustomCheck";
			// The four keys line up by position with the four values below, so reordering one
			// array without the other would send each value under the wrong name.
			string[] keys = new string[] { "etypeID", "typeid", "typename", "btypeAll" };
			// btypeAll is a bool and is boxed into the object array next to the three strings.
			object[] values = new object[] { etypeID, typeid, typename, btypeAll };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form sends the same four key and value pairs as the handler form but returns the
		/// list from Invoke to the caller.
		/// </summary>
		public System.Collections.IList ToCustomCheck(string etypeID, string typeid, string typename, bool btypeAll)
		{
			string methodName = "ToCustomCheck";
			string[] keys = new string[] { "etypeID", "typeid", "typename", "btypeAll" };
			object[] values = new object[] { etypeID, typeid, typename, btypeAll };
			return base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values));
		}
    }
}
