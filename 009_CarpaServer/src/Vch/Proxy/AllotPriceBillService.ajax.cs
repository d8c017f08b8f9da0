/*
 * Proxies the AllotPriceBillService.ajax page on top of GoodsBillServiceProxy, covering bill print
 * data and cargo-space lookups. Each call packs its arguments into a HashObject keyed by the
 * parameter names and passes it to Invoke with the method name. GetStockPrintInfo and
 * GetRowInCargoSpace each come in a callback form and a blocking form, while
 * StockInChangeQueryCargoSpace has only the callback form.
 */
using Carpa.Net;
using Carpa.Collections;


using System.Collections;


namespace CarpaServer.Vch.Proxy {
	public class AllotPriceBillServiceProxy : GoodsBillServiceProxy {

		public AllotPriceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.AllotPriceBillService.ajax") {
		}

		/// <summary>
		/// 根据传进来的单据信息，返回一个打印数据源
		/// </summary>
		/// <param name="stockInfo">单据信息</param>
		/// <returns></returns>
		public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] { "stockInfo" }, new object[] { stockInfo }), onSuccess, null);
		}

		/// <summary>
		/// 根据传进来的单据信息，返回一个打印数据源
		/// </summary>
		/// <param name="stockInfo">单据信息</param>
		/// <returns></returns>
		public IHashObject GetStockPrintInfo(IHashObject stockInfo) {
			return Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] { "stockInfo" }, new object[] { stockInfo }));
		}

		/// <summary>
		/// 新货架更换后查询新货架信息
		/// </summary>
		/// <param name="detail"></param>
		/// <param name="ktypeid"></param>
		/// <param name="onSuccess"></param>
		/// <returns></returns>
		public void StockInChangeQueryCargoSpace(IList detail, string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// The whole detail list is sent together with ktypeid, and the reply is an IList
			// rather than a single HashObject.
			Invoke<IList>("StockInChangeQueryCargoSpace", new HashObject(new string[] { "detail", "ktypeid" }, new object[] { detail, ktypeid }), onSuccess, null);
		}

		/// <summary>
		/// 查询排列 行信息
		/// </summary>
		/// <param name="ktypeid"></param>
		/// <returns></returns>
		public void GetRowInCargoSpace(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
		}

		/// <summary>
		/// 查询排列 行信息
		/// </summary>
		/// <param name="ktypeid"></param>
		/// <returns></returns>
		public IHashObject GetRowInCargoSpace(string ktypeid) {
			// Blocking form, which returns the service's HashObject directly instead of through a
			// callback.
			return Invoke<IHashObject>("GetRowInCargoSpace", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
		}
	}
}
