/*
 * Calls the SizeEditService for three operations. ExistsUserCode and HaveUniquecode each come in a
 * callback form and a returning form that send identical argument maps. Save exists only in
 * callback form and has an int reply.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class SizeEditServiceProxy : PageServiceProxy
	{
		public SizeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.SizeEditService.ajax"){}
		
		public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("ExistsUserCode", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// Returning form of ExistsUserCode: the caller gets the IHashObject reply directly instead
		/// of through a handler.
		/// </summary>
		public IHashObject ExistsUserCode(IHashObject obj)
		{
			return Invoke<IHashObject>("ExistsUserCode", new HashObject(new string[]{"obj"}, new object[]{obj}));
		}
		
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("Save", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		
		public void HaveUniquecode(string pstypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("HaveUniquecode", new HashObject(new string[]{"pstypeid"}, new object[]{pstypeid}), onSuccess, null);
		}
		/// <summary>
		/// Returning form of HaveUniquecode, using the same pstypeid key as the callback form.
		/// </summary>
		public bool HaveUniquecode(string pstypeid)
		{
			return Invoke<bool>("HaveUniquecode", new HashObject(new string[]{"pstypeid"}, new object[]{pstypeid}));
		}
	}
}
