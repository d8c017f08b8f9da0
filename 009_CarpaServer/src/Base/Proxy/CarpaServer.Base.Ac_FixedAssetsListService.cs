/*
 * Client-side proxy for the asset-record service. Each method wraps its argument in a new
 * HashObject under a fixed key. It then invokes the remote operation of the same name at the ajax
 * endpoint given to the constructor, and hands any result (none, an int or an IList) to onSuccess.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 功能：资产档案 的 服务器端代理类。
	/// 项目：资产管理系统
	/// 模块：资产档案
	/// </summary>
	public class Ac_FixedAssetsListServiceProxy : Carpa.Net.PageServiceProxy
	{	
		/// <summary>
		/// 构造。
		/// </summary>
		public Ac_FixedAssetsListServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_FixedAssetsListService.ajax")
		{
		}	
		
		/// <summary>
		/// 扩展功能：修改资产档案 的 保存服务。
		/// </summary>
		public void DoUpdate(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{ 
			IHashObject parms = new HashObject();	
			parms.Add("data", data);
			
			this.Invoke("DoUpdate", parms, onSuccess, null);
		}
		
		/// <summary>
		/// 扩展功能：使用参数。
		/// </summary>
		public void IsUse(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{ 
			IHashObject parms = new HashObject();	
			parms.Add("obj", obj);
			
			// The int type argument makes onSuccess receive the reply as an int, and no failure
			// handler is passed.
			this.Invoke<int>("IsUse", parms, onSuccess, null);
		}
		
		/// <summary>
		/// 扩展功能：执行复杂查询 的 操作服务。
		/// </summary>
		public void doQuery(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
		{ 
			IHashObject parms = new HashObject();	
			parms.Add("data", data);
			
			this.Invoke<IList>("doQuery", parms, onSuccess, null);
		}
	}
}
