/*
 * Page service proxy for the QP Stat StockPtypeBuyService endpoint. Its GenBill call sends an
 * IHashObject under the key "data" and receives an untyped IList through onSuccess.
 */
namespace CarpaServer.QP.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class StockPtypeBuyServiceProxy : PageServiceProxy
	{
 public StockPtypeBuyServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeBuyService.ajax")
 {
 }

		public void GenBill(IHashObject data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<System.Collections.IList>("GenBill",p, onSuccess);
		}
	}
}
