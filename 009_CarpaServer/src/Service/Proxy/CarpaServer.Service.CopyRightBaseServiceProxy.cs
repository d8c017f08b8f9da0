/*
 * Offers two operations, Save and Save1, that each send one IHashObject under the key data through
 * the inherited Invoke. Both report back only through an untyped onSuccess handler and have no
 * direct-return form.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy{
	public class CopyRightBaseServiceProxy:PageServiceProxy{
		public CopyRightBaseServiceProxy():base("CarpaServer/CarpaServer.Service.CopyRightBaseService.ajax"){}
		public void Save(IHashObject data,WebServiceSucceedEventHandler onSuccess){
			const string method="Save";
			string[] p=new string[]{"data"};
			object[] v=new object[]{data};
			this.Invoke(method,new HashObject(p,v),onSuccess,null);
		}
		public void Save1(IHashObject data,WebServiceSucceedEventHandler onSuccess){
			const string method="Save1";
			string[] p=new string[]{"data"};
			object[] v=new object[]{data};
			this.Invoke(method,new HashObject(p,v),onSuccess,null);
		}
	}
}
