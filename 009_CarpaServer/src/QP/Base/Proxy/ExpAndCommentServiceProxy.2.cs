/*
 * Proxy for ExpAndCommentService. DelData sends the data object under the key "data" and passes
 * the returned int to the handler.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
	public class ExpAndCommentServiceProxy : PageServiceProxy {

		public ExpAndCommentServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.ExpAndCommentService.ajax") { }
	
		public void DelData(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("DelData", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
	}
}
