/*
 * Points the base page proxy at its .ajax address and adds CanStart, Start and EndStart, each
 * sending only a branchid. CanStart reports an IHashObject and the other two report an int, and no
 * order between the three is enforced here.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// 开账
	/// </summary>
	public class KaiZhangJMServiceProxy : PageServiceProxy
	{
		public KaiZhangJMServiceProxy()
			: base("CarpaServer/CarpaServer.Service.KaiZhangJMService.ajax")
		{
		}
		
		public void CanStart(string branchid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("CanStart", new HashObject(new string[] { "branchid" }, branchid), onSuccess, null);
		}
		
		public void Start(string branchid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("Start", new HashObject(new string[] { "branchid" }, branchid), onSuccess, null);
		}
		
		public void EndStart(string branchid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("EndStart", new HashObject(new string[] { "branchid" }, branchid), onSuccess, null);
		}
	}
}
