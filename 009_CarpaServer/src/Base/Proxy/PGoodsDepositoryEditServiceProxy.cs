/*
 * Client-side proxy that forwards three calls to the PGoodsDepositoryEditService endpoint through
 * PageServiceProxy.Invoke. Each argument is wrapped in a HashObject under a key equal to its
 * parameter name, and the server's reply goes to the supplied success handler.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class PGoodsDepositoryEditServiceProxy : PageServiceProxy
	{
		public PGoodsDepositoryEditServiceProxy() : base("CarpaServer/CarpaServer.Base.PGoodsDepositoryEditService.ajax")
		{
		}
		public void CheckExists(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("CheckExists", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		public void GetSTypeByStypeID(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetSTypeByStypeID", new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}), onSuccess, null);
		}
		public void SaveData(IHashObject data, string strControlType, WebServiceSucceedEventHandler onSuccess)
		{
			// SaveData uses the non-generic Invoke and handler, so the caller learns only that it
			// finished, with no typed result.
			base.Invoke("SaveData", new HashObject(new string[]{"data","strControlType"}, new object[]{data,strControlType}), onSuccess, null);
		}
	}
}
