/*
 * Gathers balance and flag lookups for one money-bill service, layered on MoneyBillServiceProxy.
 * Each method names its arguments, packs them into a HashObject and calls the inherited Invoke.
 * Most come as callback and direct-return pairs, while GetczyeMoney and getLoadedData exist only
 * in callback form. The totals and GetBtypeArAp each have a ByCID variant: for the totals it adds
 * an explicit cid argument, and for GetBtypeArAp it takes the same param object.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy{
	public class GatherBillServiceProxy:MoneyBillServiceProxy{
		public GatherBillServiceProxy():base("CarpaServer/CarpaServer.Vch.GatherBillService.ajax"){}
		/// <summary>
		/// GetLanvatoForceFlag yields its flag as an int, not a bool; this proxy does no conversion
		/// of the value.
		/// </summary>
		public void GetLanvatoForceFlag(string btypeid,WebServiceSucceedEventHandler<int> onSuccess){
			const string method="GetLanvatoForceFlag";
			string[] p=new string[]{"btypeid"};
			object[] v=new object[]{btypeid};
			this.Invoke<int>(method,new HashObject(p,v),onSuccess,null);
		}
		public int GetLanvatoForceFlag(string btypeid){
			const string method="GetLanvatoForceFlag";
			string[] p=new string[]{"btypeid"};
			object[] v=new object[]{btypeid};
			return this.Invoke<int>(method,new HashObject(p,v));
		}
		/// <summary>
		/// GetczyeMoney sends a list together with a decimal rate and an int IsMult, which is
		/// forwarded as given rather than as a bool. The IList result arrives only through
		/// onSuccess.
		/// </summary>
		public void GetczyeMoney(IList del,string billstypeid,decimal rate,int IsMult,WebServiceSucceedEventHandler<IList> onSuccess){
			const string method="GetczyeMoney";
			string[] p=new string[]{"del","billstypeid","rate","IsMult"};
			object[] v=new object[]{del,billstypeid,rate,IsMult};
			this.Invoke<IList>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// getLoadedData sends an empty HashObject through the untyped Invoke, so it carries no
		/// input and hands back no typed result. Its operation name starts with a lower-case
		/// letter, unlike the others.
		/// </summary>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess){
			const string method="getLoadedData";
			this.Invoke(method,new HashObject(),onSuccess,null);
		}
		public void GetBtypeArApTotal(string btypeid,string stypeid,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetBtypeArApTotal";
			string[] p=new string[]{"btypeid","stypeid"};
			object[] v=new object[]{btypeid,stypeid};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject GetBtypeArApTotal(string btypeid,string stypeid){
			const string method="GetBtypeArApTotal";
			string[] p=new string[]{"btypeid","stypeid"};
			object[] v=new object[]{btypeid,stypeid};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		/// <summary>
		/// Builds the same request as GetBtypeArApTotal with cid added as a third named argument;
		/// the order of names in p must stay aligned with the values in v.
		/// </summary>
		public void GetBtypeArApTotalByCID(string btypeid,string stypeid,string cid,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetBtypeArApTotalByCID";
			string[] p=new string[]{"btypeid","stypeid","cid"};
			object[] v=new object[]{btypeid,stypeid,cid};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject GetBtypeArApTotalByCID(string btypeid,string stypeid,string cid){
			const string method="GetBtypeArApTotalByCID";
			string[] p=new string[]{"btypeid","stypeid","cid"};
			object[] v=new object[]{btypeid,stypeid,cid};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		/// <summary>
		/// GetBtypeArAp and its ByCID twin both reduce the answer to a single decimal, while
		/// GetArApFromBType returns a full IHashObject from the same kind of param.
		/// </summary>
		public void GetBtypeArAp(IHashObject param,WebServiceSucceedEventHandler<decimal> onSuccess){
			const string method="GetBtypeArAp";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			this.Invoke<decimal>(method,new HashObject(p,v),onSuccess,null);
		}
		public decimal GetBtypeArAp(IHashObject param){
			const string method="GetBtypeArAp";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			return this.Invoke<decimal>(method,new HashObject(p,v));
		}
		public void GetBtypeArApByCID(IHashObject param,WebServiceSucceedEventHandler<decimal> onSuccess){
			const string method="GetBtypeArApByCID";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			this.Invoke<decimal>(method,new HashObject(p,v),onSuccess,null);
		}
		public decimal GetBtypeArApByCID(IHashObject param){
			const string method="GetBtypeArApByCID";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			return this.Invoke<decimal>(method,new HashObject(p,v));
		}
		public void GetArApFromBType(IHashObject param,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetArApFromBType";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject GetArApFromBType(IHashObject param){
			const string method="GetArApFromBType";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
	}
}
