using Carpa.Net;
using Carpa.Collections;




namespace CarpaServer.PriceInfo.Proxy {
	public class PriceTrackCxServiceProxy : PageServiceProxy {

		public PriceTrackCxServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackCxService.ajax") {
		}

		/// <summary>
		///  根据传进来的 参数 obj 删除相应的信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public void DelRecord(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
			// The server method receives the whole obj under the single key "obj", so the fields
			// it reads depend entirely on what the caller puts into obj.
			Invoke<int>("DelRecord", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}

		/// <summary>
		///  根据传进来的 参数 obj 删除相应的信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public void BatchDel(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
			// Like DelRecord this returns an int through the callback, and the last argument
			// passes no failure handler.
			Invoke<int>("BatchDel", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}
	}
}
