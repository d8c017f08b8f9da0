/*
 * Points a page service proxy at the VoucherManageEditService ajax endpoint and offers two calls,
 * Save and Edit. Each call wraps the caller's object under the single key "obj" and passes it to
 * the base Invoke. Neither call returns a value; the int result reaches the caller only through
 * the onSuccess handler.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class VoucherManageEditServiceProxy : PageServiceProxy
    {
        public VoucherManageEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.VoucherManageEditService.ajax") { }



		public void Save(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "Save";
			// The key array and the value array are paired by index, so "obj" names the first
			// entry of values.
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}


		/// <summary>
		/// Edit builds the same one-key request as Save and differs only in the method name it
		/// sends.
		/// </summary>
		public void Edit(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "Edit";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}
    }
}
