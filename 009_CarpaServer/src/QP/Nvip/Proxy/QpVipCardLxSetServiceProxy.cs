/*
 * Proxy for the service named in its base constructor call. All three methods send one nid string
 * under the key "nid", exist only in callback form and hand an Int32 to onSuccess; they differ
 * only in the method name string.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// 会员卡联系设定
	/// </summary>
	public class QpVipCardLxSetServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 会员卡联系设定
		/// </summary>
		public QpVipCardLxSetServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardLxSetService.ajax")
		{
		}
		
		
		public void DelLxSet(System.String nid,WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            Invoke<System.Int32>("DelLxSet",new HashObject(new String[]{"nid"},new Object[]{nid}),onSuccess,null);
        }
		
		
		public void CheckVipLxRecord(System.String nid,WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            Invoke<System.Int32>("CheckVipLxRecord",new HashObject(new String[]{"nid"},new Object[]{nid}),onSuccess,null);
        }
		
		
		/// <summary>
		/// Sends the same request as CheckVipLxRecord under a different method name.
		/// </summary>
		public void CheckVipLxIsdelete(System.String nid,WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            Invoke<System.Int32>("CheckVipLxIsdelete",new HashObject(new String[]{"nid"},new Object[]{nid}),onSuccess,null);
        }
	}
}
