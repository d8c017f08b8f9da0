/*
 * Proxy for three parameterless operations, each offered as a blocking method and as a callback
 * method. Every call passes an empty HashObject; one operation returns a bool and the other two
 * return an IList.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace CarpaServer.Proxy {
	/// <summary>
	/// Plug公共服务 PlugCommonService WEB服务代理
	/// </summary>
	public class PlugCommonServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// Unlike the other proxies here, this path has no module segment between CarpaServer and
		/// the class name.
		/// </summary>
		public PlugCommonServiceProxy() : base("CarpaServer/CarpaServer.PlugCommonService.ajax") {
		}
		
		/// <summary>
		/// 判断此插件使用权限
		/// </summary>
		/// <param name="onSuccess"></param>
		public void enableplug(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// There are no arguments, so an empty HashObject is passed as the parameter set.
			this.Invoke<bool>(
				"enableplug", new Carpa.Collections.HashObject(), onSuccess, null
			);
		}
		
		/// <summary>
		/// 判断此插件使用权限
		/// </summary>
		public bool enableplug() {
			return this.Invoke<bool>(
				"enableplug", new Carpa.Collections.HashObject()
			);
		}
		
		/// <summary>
		/// 得到列表页面信息
		/// </summary>
		/// <param name="onSuccess"></param>
		public void GetPageInfoList(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Empty parameter set; the IList result goes to onSuccess.
			this.Invoke<System.Collections.IList>(
				"GetPageInfoList", new Carpa.Collections.HashObject(), onSuccess, null
			);
		}
		
		/// <summary>
		/// 得到列表页面信息
		/// </summary>
		public System.Collections.IList GetPageInfoList() {
			return this.Invoke<System.Collections.IList>(
				"GetPageInfoList", new Carpa.Collections.HashObject()
			);
		}
		
		/// <summary>
		/// 获取下载程序集列表
		/// </summary>
		/// <param name="onSuccess"></param>
		public void GetDownLoadAssemblyList(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Same empty-parameter pattern under a different operation name.
			this.Invoke<System.Collections.IList>(
				"GetDownLoadAssemblyList", new Carpa.Collections.HashObject(), onSuccess, null
			);
		}
		
		/// <summary>
		/// 获取下载程序集列表
		/// </summary>
		public System.Collections.IList GetDownLoadAssemblyList() {
			return this.Invoke<System.Collections.IList>(
				"GetDownLoadAssemblyList", new Carpa.Collections.HashObject()
			);
		}
	}
}
