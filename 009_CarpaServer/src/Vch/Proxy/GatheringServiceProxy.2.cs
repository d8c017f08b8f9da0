/*
 * Client side of the bill payment service. It starts and queries payments through several
 * channels, records a bill's payment flow, and reads overrun amounts and payment configuration.
 * Each operation has a callback form and a blocking form that send the same keyed HashObject to
 * the same server method. The payment and query calls return the server's reply as a raw string,
 * and parsing it is left to the caller.
 */
namespace CarpaServer.Vch.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class GatheringServiceProxy : PageServiceProxy {
		public GatheringServiceProxy() : base("CarpaServer/CarpaServer.Vch.GatheringService.ajax") {
		}
		
		/*
		微信支付
		*/
		public void WxPay(string detail, string money, string payCode, string trade_no, string stypeid, string payinfoid, WebServiceSucceedEventHandler<string> onSuccess) {
			// money is passed as a string here, unlike AllInPay's decimal, so the caller controls
			// its formatting. The key text, trade_no with its underscore, is sent exactly as
			// written.
			this.Invoke<string>("WxPay", new HashObject(new string[] {"detail", "money", "payCode", "trade_no", "stypeid", "payinfoid"}, detail, money, payCode, trade_no, stypeid, payinfoid), onSuccess, null);
		}
		
		/*
		微信支付
		*/
		public string WxPay(string detail, string money, string payCode, string trade_no, string stypeid, string payinfoid) {
			// Same keys and order as the callback form. The two overloads must be edited together,
			// or the two paths send different payloads.
			return this.Invoke<string>("WxPay", new HashObject(new string[] {"detail", "money", "payCode", "trade_no", "stypeid", "payinfoid"}, detail, money, payCode, trade_no, stypeid, payinfoid));
		}
		
		/*
		查询微信支付订单
		*/
		public void WxQueryOrder(string tradeNo, string stypeid, string payinfoid, WebServiceSucceedEventHandler<string> onSuccess) {
			// The key here is tradeNo, not WxPay's trade_no, so the two names are not
			// interchangeable.
			this.Invoke<string>("WxQueryOrder", new HashObject(new string[] {"tradeNo", "stypeid", "payinfoid"}, tradeNo, stypeid, payinfoid), onSuccess, null);
		}
		
		/*
		查询微信支付订单
		*/
		public string WxQueryOrder(string tradeNo, string stypeid, string payinfoid) {
			return this.Invoke<string>("WxQueryOrder", new HashObject(new string[] {"tradeNo", "stypeid", "payinfoid"}, tradeNo, stypeid, payinfoid));
		}
		
		/*
		查询支付宝支付订单
		*/
		public void AlipayQueryOrder(string tradeNo, string stypeid, string payinfoid, WebServiceSucceedEventHandler<string> onSuccess) {
			// Same three keys as WxQueryOrder, sent to a different server method.
			this.Invoke<string>("AlipayQueryOrder", new HashObject(new string[] {"tradeNo", "stypeid", "payinfoid"}, tradeNo, stypeid, payinfoid), onSuccess, null);
		}
		
		/*
		查询支付宝支付订单
		*/
		public string AlipayQueryOrder(string tradeNo, string stypeid, string payinfoid) {
			return this.Invoke<string>("AlipayQueryOrder", new HashObject(new string[] {"tradeNo", "stypeid", "payinfoid"}, tradeNo, stypeid, payinfoid));
		}
		
		/*
		支付宝支付
		*/
		public void AlipayPay(string billCode, string payCode, string money, string stypeid, string payinfoid, WebServiceSucceedEventHandler<string> onSuccess) {
			// Takes a bill code instead of a detail text and sends no trade number. Its five keys
			// are paired with the values by position.
			this.Invoke<string>("AlipayPay", new HashObject(new string[] {"billCode", "payCode", "money", "stypeid", "payinfoid"}, billCode, payCode, money, stypeid, payinfoid), onSuccess, null);
		}
		
		/*
		支付宝支付
		*/
		public string AlipayPay(string billCode, string payCode, string money, string stypeid, string payinfoid) {
			return this.Invoke<string>("AlipayPay", new HashObject(new string[] {"billCode", "payCode", "money", "stypeid", "payinfoid"}, billCode, payCode, money, stypeid, payinfoid));
		}
		
		/*
		通联支付
		*/
		public void AllInPay(string billCode, string payCode, decimal money, string payinfoid, string EncryMode, WebServiceSucceedEventHandler<string> onSuccess) {
			// money is a decimal, and payinfoid is sent without stypeid, unlike the other
			// channels. EncryMode keeps its capital E in the key.
			this.Invoke<string>("AllInPay", new HashObject(new string[] {"billCode", "payCode", "money", "payinfoid", "EncryMode"}, billCode, payCode, money, payinfoid, EncryMode), onSuccess, null);
		}
		
		/*
		通联支付
		*/
		public string AllInPay(string billCode, string payCode, decimal money, string payinfoid, string EncryMode) {
			return this.Invoke<string>("AllInPay", new HashObject(new string[] {"billCode", "payCode", "money", "payinfoid", "EncryMode"}, billCode, payCode, money, payinfoid, EncryMode));
		}
		
		/*
		查询通联订单
		*/
		public void AllInPayQueryOrder(string reqsn, string trxid, string payinfoid, WebServiceSucceedEventHandler<string> onSuccess) {
			// This query identifies the order by reqsn and trxid rather than by a single trade
			// number.
			this.Invoke<string>("AllInPayQueryOrder", new HashObject(new string[] {"reqsn", "trxid", "payinfoid"}, reqsn, trxid, payinfoid), onSuccess, null);
		}
		
		/*
		查询通联订单
		*/
		public string AllInPayQueryOrder(string reqsn, string trxid, string payinfoid) {
			return this.Invoke<string>("AllInPayQueryOrder", new HashObject(new string[] {"reqsn", "trxid", "payinfoid"}, reqsn, trxid, payinfoid));
		}
		
		//单据支付成功返回的参数
		public void GetPayMentSreceived(WebServiceSucceedEventHandler<int> onSuccess) {
			// No parameters are sent, and the server's int reply is the only output.
			this.Invoke<int>("GetPayMentSreceived", new HashObject(), onSuccess, null);
		}
		
		//单据支付成功返回的参数
		public int GetPayMentSreceived() {
			return this.Invoke<int>("GetPayMentSreceived", new HashObject());
		}
		
		/*
		保存单据的支付流水
		*/
		public void SavePay(string billnumberId, string atypeId, string payinfofullname, string total, string nTotalMoney, string billtype, string tradeNo, int payType, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Eight values go under eight keys, and all are strings except payType. total and
			// nTotalMoney both travel as text, so numeric formatting is the caller's job. The bool
			// reply reaches onSuccess.
			this.Invoke<bool>("SavePay", new HashObject(new string[] {"billnumberId", "atypeId", "payinfofullname", "total", "nTotalMoney", "billtype", "tradeNo", "payType"}, billnumberId, atypeId, payinfofullname, total, nTotalMoney, billtype, tradeNo, payType), onSuccess, null);
		}
		
		/*
		保存单据的支付流水
		*/
		public bool SavePay(string billnumberId, string atypeId, string payinfofullname, string total, string nTotalMoney, string billtype, string tradeNo, int payType) {
			return this.Invoke<bool>("SavePay", new HashObject(new string[] {"billnumberId", "atypeId", "payinfofullname", "total", "nTotalMoney", "billtype", "tradeNo", "payType"}, billnumberId, atypeId, payinfofullname, total, nTotalMoney, billtype, tradeNo, payType));
		}
		
		/*
		得到超支金额
		*/
		public void GetOverrunPrice(int billNumberId, int billtype, WebServiceSucceedEventHandler<decimal> onSuccess) {
			// Both ids are ints here, while SavePay passes billnumberId as a string, so a caller
			// moving between the two must convert.
			this.Invoke<decimal>("GetOverrunPrice", new HashObject(new string[] {"billNumberId", "billtype"}, billNumberId, billtype), onSuccess, null);
		}
		
		/*
		得到超支金额
		*/
		public decimal GetOverrunPrice(int billNumberId, int billtype) {
			return this.Invoke<decimal>("GetOverrunPrice", new HashObject(new string[] {"billNumberId", "billtype"}, billNumberId, billtype));
		}
		
		/*
		得到支付配置信息
		*/
		public void GetPayConfigInfo(int paytype, int payconfigid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// paytype and payconfigid select which configuration the server returns as an
			// IHashObject.
			this.Invoke<IHashObject>("GetPayConfigInfo", new HashObject(new string[] {"paytype", "payconfigid"}, paytype, payconfigid), onSuccess, null);
		}
		
		/*
		得到支付配置信息
		*/
		public IHashObject GetPayConfigInfo(int paytype, int payconfigid) {
			return this.Invoke<IHashObject>("GetPayConfigInfo", new HashObject(new string[] {"paytype", "payconfigid"}, paytype, payconfigid));
		}
	}
}
