/*
 * Proxy with a single operation, AddMerchant, offered in callback and blocking forms. Both wrap
 * the data object under the key data and pass it to the inherited Invoke, expecting an IHashObject
 * back.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
	public class BindServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BindServiceProxy():base("CarpaServer/CarpaServer.Belvovel.BindService.ajax") {}
		public void AddMerchant(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			
			string methodName = "AddMerchant";
			string[] parameterNames = new string[]{"data"};
			object[] parameterValues = new object[]{data};
			// The IHashObject result goes to onSuccess, with null passed in the last argument.
			base.Invoke<IHashObject>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public IHashObject AddMerchant(IHashObject data)
        {

            string methodName = "AddMerchant";
            string[] parameterNames = new string[] { "data" };
            object[] parameterValues = new object[] { data };
            // This form returns the same IHashObject directly to the caller.
            return base.Invoke<IHashObject>(methodName, new HashObject(parameterNames, parameterValues));
        }
	}
}
