/*
 * Calls the remote DocMovePathSelectService. GetTree and DocMoveFile each wrap the caller's data
 * object under the key "data" and send it through the inherited Invoke, which reports back through
 * a callback.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.DocManagement.Proxy
{
	public class DocMovePathSelectServiceProxy : PageServiceProxy
	{
		public DocMovePathSelectServiceProxy()  : base("CarpaServer/CarpaServer.DocManagement.DocMovePathSelectService.ajax")
		{
		}

		/// <summary>
		/// The result is typed only as object, so the callback must cast it to whatever shape it
		/// expects.
		/// </summary>
		public void GetTree(IHashObject data, WebServiceSucceedEventHandler<object> onSuccess)
		{
			var method = "GetTree";
			base.Invoke<object>(method, new HashObject(new []{"data"}, new object[]{data}), onSuccess, null);
		}
		/// <summary>
		/// Uses the non-generic Invoke and handler, so the callback receives no typed result.
		/// </summary>
		public void DocMoveFile(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			var method = "DocMoveFile";
			base.Invoke(method, new HashObject(new []{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
