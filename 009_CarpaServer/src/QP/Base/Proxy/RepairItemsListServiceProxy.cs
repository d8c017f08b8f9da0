/*
 * Proxy for the service whose path goes to the PageServiceProxy base. GetLayerPath and IfHaveAuto
 * each send typeid under the key "typeid" and come in both a callback form and a returning form.
 * DelData sends data under "data" and has only the callback form, with its Int32 result reaching
 * onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// 修理项目
	/// </summary>
	public class RepairItemsListServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 修理项目
		/// </summary>
		public RepairItemsListServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Base.RepairItemsListService.ajax")
		{
		}
		
		
		public void GetLayerPath(System.String typeid,WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("GetLayerPath",new HashObject(new String[]{"typeid"},new Object[]{typeid}),onSuccess,null);
        }
		
        public System.String GetLayerPath(System.String typeid)
        {
            return Invoke<System.String>("GetLayerPath",new HashObject(new String[]{"typeid"},new Object[]{typeid}));
        }
		
		
		public void DelData(IHashObject data,WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            Invoke<System.Int32>("DelData",new HashObject(new String[]{"data"},new Object[]{data}),onSuccess,null);
        }
		
		
		/// <summary>
		/// Yields a Boolean for the given typeid, through onSuccess here or as the return value of
		/// the overload below.
		/// </summary>
		public void IfHaveAuto(System.String typeid,WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("IfHaveAuto",new HashObject(new String[]{"typeid"},new Object[]{typeid}),onSuccess,null);
        }
		
        public System.Boolean IfHaveAuto(System.String typeid)
        {
            return Invoke<System.Boolean>("IfHaveAuto",new HashObject(new String[]{"typeid"},new Object[]{typeid}));
        }
	}
}
