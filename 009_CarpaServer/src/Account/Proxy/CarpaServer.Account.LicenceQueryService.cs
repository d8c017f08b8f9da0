/*
 * Wraps two asynchronous calls on the service address given to PageServiceProxy. Search sends a
 * database name and an operator code-or-name, and its callback gets an IHashObject. Output sends
 * one IHashObject, and its callback gets an int.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.LicenceQueryService远程代理类
	/// </summary>
	public class LicenceQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.LicenceQueryService.ajax
		/// </summary>
		public LicenceQueryServiceProxy() : base("CarpaServer/CarpaServer.Account.LicenceQueryService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：Search
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="dbname">数据库名称</param>
		/// <param name="usercodeOrfullname">操作员编码或姓名</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void Search(String dbname,String usercodeOrfullname,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The HashObject pairs names and values by index, so a key and its value must sit at
			// the same position in the two arrays.
			string[] names = { "dbname", "usercodeOrfullname" };
			object[] values = { dbname, usercodeOrfullname };
			Invoke<IHashObject>("Search", new HashObject(names, values), onSuccess, null);
		}
		
		/// <summary>
		/// 方法：Output
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="data">操作员数据</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void Output(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess)
		{
			string[] names = { "data" };
			object[] values = { data };
			Invoke<int>("Output", new HashObject(names, values), onSuccess, null);
		}	}
}
