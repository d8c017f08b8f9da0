/*
 * Proxy for StatUtilsService, built on WebServiceProxy rather than PageServiceProxy. Neither
 * operation takes arguments, so each sends an empty HashObject. Each operation comes in two forms:
 * a handler form and a form that returns the string directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
	// 统计通用方法
	public class StatUtilsServiceProxy : WebServiceProxy {
		
		public StatUtilsServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatUtilsService.ajax") { }

		/// <summary>
		/// 获取车店名称
		/// </summary>
		public void GetProductName(WebServiceSucceedEventHandler<string> onSuccess) {
			Invoke<string>("GetProductName", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 获取车店名称
		/// </summary>
		public string GetProductName() {
			return Invoke<string>("GetProductName", new HashObject());
		}
		
		/// <summary>
		/// 获取软件版本
		/// </summary>
		public void GetQpVer(WebServiceSucceedEventHandler<string> onSuccess) {
			Invoke<string>("GetQpVer", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 获取软件版本
		/// </summary>
		public string GetQpVer() {
			return Invoke<string>("GetQpVer", new HashObject());
		}
	}
}
