/*
 * Selector proxy on the QP_Selector_ServiceProxy base, shaped like the other selector proxies
 * here: Query wraps info under "info" and yields an IHashObject, either through onSuccess or as
 * the return of the overload without a handler.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// 资料选择器
	/// </summary>
	public class RATypeSelectorServiceProxy : QP_Selector_ServiceProxy
	{
		
		/// <summary>
		/// 资料选择器
		/// </summary>
		public RATypeSelectorServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Base.RATypeSelectorService.ajax")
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
