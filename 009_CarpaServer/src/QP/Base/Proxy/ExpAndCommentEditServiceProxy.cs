/*
 * Proxy for ExpAndCommentEditService. Its one call, SaveData, sends the given data under the key
 * "data" and passes the int result to the handler.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
	public class ExpAndCommentEditServiceProxy : PageServiceProxy {

		public ExpAndCommentEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.ExpAndCommentEditService.ajax") { }
	
		public void SaveData(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("SaveData", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
	}
}
