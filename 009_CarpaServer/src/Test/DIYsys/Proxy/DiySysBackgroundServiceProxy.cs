/*
 * Proxy with two callback operations, DeleteBrand and DeleteGoods. Each wraps one argument under a
 * single key and calls the non-generic Invoke, so onSuccess receives no result value.
 */
using Carpa.Collections;

namespace CarpaServer.Test.DIYsys.Proxy
{
	public class DiySysBackgroundServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DiySysBackgroundServiceProxy():base("CarpaServer/CarpaServer.Test.DIYsys.DiySysBackgroundService.ajax") {}
		public void DeleteBrand(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			string methodName = "DeleteBrand";
			string[] parameterNames = new string[]{"data"};
			object[] parameterValues = new object[]{data};
			// The non-generic handler means success is signalled without any data.
			base.Invoke(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		public void DeleteGoods(string ptyeid,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			string methodName = "DeleteGoods";
			// The key is spelled ptyeid and is sent as written, so it must stay identical to the
			// value's name string.
			string[] parameterNames = new string[]{"ptyeid"};
			object[] parameterValues = new object[]{ptyeid};
			base.Invoke(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
