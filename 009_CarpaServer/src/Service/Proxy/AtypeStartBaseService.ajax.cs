/*
 * Proxies the server's IsNotSon check for a type id. It offers a callback form and a blocking
 * form, and both send the same named stypeid argument to the same service address.
 */
using Carpa.Net;
using Carpa.Collections;




namespace CarpaServer.Service.Proxy {
	public class AtypeStartBaseServiceProxy : PageServiceProxy {

		public AtypeStartBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.AtypeStartBaseService.ajax") {
		}

		/*********************
		检测类型是否有下级
		@stypeid 当前类型Id
		@result 返回布尔类型.
		*/
		public void IsNotSon(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// This overload returns nothing; the bool result reaches the caller only through
			// onSuccess.
			Invoke<bool>("IsNotSon", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
		}

		/*********************
		检测类型是否有下级
		@stypeid 当前类型Id
		@result 返回布尔类型.
		*/
		public bool IsNotSon(string stypeid) {
			return Invoke<bool>("IsNotSon", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
		}
	}
}
