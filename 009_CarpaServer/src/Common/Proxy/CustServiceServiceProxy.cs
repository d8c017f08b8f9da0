/*
 * Proxy for the service named in the base constructor call. Save sends obj under the key "obj" and
 * passes the Boolean result to onSuccess, with no overload that returns it directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 在线客服页面图片上传
	/// </summary>
	public class CustServiceServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 在线客服页面图片上传
		/// </summary>
		public CustServiceServiceProxy()
		:base("CarpaServer/CarpaServer.Common.CustServiceService.ajax")
		{
		}
		
		
		public void Save(IHashObject obj,WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("Save",new HashObject(new String[]{"obj"},new Object[]{obj}),onSuccess,null);
        }
	}
}
