using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace CarpaServer.Plug.Proxy {
	/// <summary>
	/// 后台管理类 Plug_AuthorizeManageService WEB服务代理
	/// </summary>
	public class Plug_AuthorizeManageServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// The path names the server-side page service; a mismatch with the server class name sends
		/// every call from this proxy to a missing endpoint.
		/// </summary>
		public Plug_AuthorizeManageServiceProxy() : base("CarpaServer/CarpaServer.Plug.Plug_AuthorizeManageService.ajax") {
		}
		
		/// <summary>
		/// 设置Plug服务访问权限
		/// </summary>
		/// <param name="etypeid"></param>
		/// <param name="offset"></param>
		/// <param name="istrue"></param>
		/// <param name="onSuccess"></param>
		public void ModifyPlugView(string etypeid,int offset,int istrue, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// The name strings must match the server parameter names exactly, since the call packs
			// the arguments into a keyed table rather than passing them in order.
			this.Invoke<bool>(
				"ModifyPlugView", new Carpa.Collections.HashObject(new string[]{"etypeid","offset","istrue"}, new object[]{etypeid,offset,istrue}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 设置Plug服务访问权限
		/// </summary>
		/// <param name="etypeid"></param>
		/// <param name="offset"></param>
		/// <param name="istrue"></param>
		public bool ModifyPlugView(string etypeid,int offset,int istrue) {
			// This overload returns only when the server has answered, so calling it on the UI
			// thread holds that thread until the reply arrives.
			return this.Invoke<bool>(
				"ModifyPlugView", new Carpa.Collections.HashObject(new string[]{"etypeid","offset","istrue"}, new object[]{etypeid,offset,istrue})
			);
		}
		
		/// <summary>
		/// 根据PlugId和客户端令牌类型ID得到该Pulg下的所有令牌
		/// </summary>
		/// <param name="etypeid"></param>
		/// <param name="PlugId"></param>
		/// <param name="onSuccess"></param>
		public void GetPlugLimitList(string etypeid,int PlugId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The result comes back as an untyped list, so callers must cast each item to the
			// shape the server sends.
			this.Invoke<System.Collections.IList>(
				"GetPlugLimitList", new Carpa.Collections.HashObject(new string[]{"etypeid","PlugId"}, new object[]{etypeid,PlugId}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 根据PlugId和客户端令牌类型ID得到该Pulg下的所有令牌
		/// </summary>
		/// <param name="etypeid"></param>
		/// <param name="PlugId"></param>
		public System.Collections.IList GetPlugLimitList(string etypeid,int PlugId) {
			return this.Invoke<System.Collections.IList>(
				"GetPlugLimitList", new Carpa.Collections.HashObject(new string[]{"etypeid","PlugId"}, new object[]{etypeid,PlugId})
			);
		}
		
		/// <summary>
		/// 设置Plug拥有的限制
		/// </summary>
		/// <param name="etypeid"></param>
		/// <param name="plugid"></param>
		/// <param name="limitid"></param>
		/// <param name="istrue"></param>
		/// <param name="onSuccess"></param>
		public void ModifyPlugLimit(string etypeid,int plugid,int limitid,int istrue, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// istrue is sent as an int rather than a bool, and the same applies to ModifyPlugView;
			// the server reads the value as it is sent.
			this.Invoke<bool>(
				"ModifyPlugLimit", new Carpa.Collections.HashObject(new string[]{"etypeid","plugid","limitid","istrue"}, new object[]{etypeid,plugid,limitid,istrue}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 设置Plug拥有的限制
		/// </summary>
		/// <param name="etypeid"></param>
		/// <param name="plugid"></param>
		/// <param name="limitid"></param>
		/// <param name="istrue"></param>
		public bool ModifyPlugLimit(string etypeid,int plugid,int limitid,int istrue) {
			return this.Invoke<bool>(
				"ModifyPlugLimit", new Carpa.Collections.HashObject(new string[]{"etypeid","plugid","limitid","istrue"}, new object[]{etypeid,plugid,limitid,istrue})
			);
		}
	}
}
