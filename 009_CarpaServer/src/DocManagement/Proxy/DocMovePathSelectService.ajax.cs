/*
 * A client proxy for DocMovePathSelectService with two asynchronous calls, each sending one hash
 * under the key data. GetTree delivers its result untyped as object. DocMoveFile uses the
 * non-generic success handler and so yields no typed result.
 */
namespace CarpaServer.DocManagement.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class DocMovePathSelectServiceProxy : PageServiceProxy {
		
		public DocMovePathSelectServiceProxy() : 
				base("CarpaServer/CarpaServer.DocManagement.DocMovePathSelectService.ajax") {
		}
				
		public void GetTree(IHashObject data, WebServiceSucceedEventHandler<object> onSuccess) {
			this.Invoke<object>("GetTree", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		public void DocMoveFile(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("DocMoveFile", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

	}
}
