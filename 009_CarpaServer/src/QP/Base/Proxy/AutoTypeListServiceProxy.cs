/*
 * Wraps a list service with three remote calls, each built from parallel key and value arrays and
 * passed to the inherited Invoke. Delete has only a callback form, while IfHaveAuto has both a
 * callback form and a form that returns the bool directly.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	public class AutoTypeListServiceProxy : PageServiceProxy
	{
		public AutoTypeListServiceProxy():base("CarpaServer/CarpaServer.QP.Base.AutoTypeListService.ajax")
		{}
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Delete",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		public void IfHaveAuto(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"typeid"};
			object[] paramValues=new object[]{typeid};
			base.Invoke<bool>("IfHaveAuto",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Sends the same "typeid" payload as the callback overload but returns the bool to the
		/// caller instead of using onSuccess.
		/// </summary>
		public bool IfHaveAuto(string typeid)
		{
			string[] paramKeys=new string[]{"typeid"};
			object[] paramValues=new object[]{typeid};
			return base.Invoke<bool>("IfHaveAuto",new HashObject(paramKeys,paramValues));
		}
	}
}
