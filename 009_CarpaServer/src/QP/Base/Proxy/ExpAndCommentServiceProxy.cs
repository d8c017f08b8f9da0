/*
 * Page service proxy for the QP Base ExpAndCommentService endpoint. Its DelData call sends an
 * IHashObject under the key "data" and returns an int through onSuccess.
 */
namespace CarpaServer.QP.Base.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class ExpAndCommentServiceProxy : PageServiceProxy
	{
 public ExpAndCommentServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.ExpAndCommentService.ajax")
 {
 }
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<int>("DelData",p, onSuccess);
		}
	}
}
