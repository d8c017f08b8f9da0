/*
 * Forwards calls to a remote service at the ajax address given to the base constructor; each
 * method packs its arguments into a HashObject and passes the list result to the supplied success
 * callback.
 */
namespace CarpaServer.Base.Proxy
{
	using System.Collections;
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Vch.Proxy;

	
	public class FixedassetsDoStockCheckBillServiceProxy : MoneyBillServiceProxy
	{
		public FixedassetsDoStockCheckBillServiceProxy() : base("CarpaServer/CarpaServer.Base.FixedassetsDoStockCheckBillService.ajax")
		{
		}
		
		public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("SaveData", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, (WebServiceFailedEventHandler)null);
		}
		
		public void GetAcCardByEntryCode(string code, string stypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Names and values pair by position, so code goes under key code and stypeid under key
			// stypeid.
			Invoke<IList>("GetAcCardByEntryCode", new HashObject(new string[]{"code", "stypeid"}, new object[]{code, stypeid}), onSuccess, (WebServiceFailedEventHandler)null);
		}
		
	}
}
