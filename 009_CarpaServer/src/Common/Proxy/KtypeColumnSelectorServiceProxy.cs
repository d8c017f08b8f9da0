/*
 * Selector proxy built on QP_Selector_ServiceProxy rather than PageServiceProxy, passing its
 * service path up to that base. Query sends info under the key "info" and yields an IHashObject,
 * either to onSuccess or as the return value of the overload without a handler.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.QP.Base.Proxy;
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 配置栏目选择器
	/// </summary>
	public class KtypeColumnSelectorServiceProxy : QP_Selector_ServiceProxy
	{
		
		/// <summary>
		/// 配置栏目选择器
		/// </summary>
		public KtypeColumnSelectorServiceProxy()
		:base("CarpaServer/CarpaServer.Common.KtypeColumnSelectorService.ajax")
		{
		}
		
		
		public void Query(IHashObject info,WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("Query",new HashObject(new String[]{"info"},new Object[]{info}),onSuccess,null);
        }
		
        public IHashObject Query(IHashObject info)
        {
            return Invoke<IHashObject>("Query",new HashObject(new String[]{"info"},new Object[]{info}));
        }
	}
}
