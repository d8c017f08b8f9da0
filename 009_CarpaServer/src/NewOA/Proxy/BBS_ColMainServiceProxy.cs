/*
 * Declares OAUtilsClientServiceProxy, an abstract base that only forwards a service path to
 * PageServiceProxy, and BBS_ColMainServiceProxy, which binds it to the BBS_ColMainService ajax
 * path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public abstract class OAUtilsClientServiceProxy : PageServiceProxy
	{
		protected OAUtilsClientServiceProxy(string servicePath):
			base(servicePath)
		{
		}
	}
	
	public class BBS_ColMainServiceProxy : OAUtilsClientServiceProxy
	{
		public BBS_ColMainServiceProxy():
			base("CarpaServer/CarpaServer.NewOA.BBS_ColMainService.ajax")
		{
		}
		
		/// <summary>
		///获取类型树
		/// </summary>
		public void GetTree (object typeid, WebServiceSucceedEventHandler<object> onSuccess)
		{
			this.Invoke<object>("GetTree", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
		}
		
		/// <summary>
		/// Both calls here are callback-only; typeid is a string in del but an object in GetTree,
		/// and both put it under key typeid.
		/// </summary>
		public void del (string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("del", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
		}
	}
}
