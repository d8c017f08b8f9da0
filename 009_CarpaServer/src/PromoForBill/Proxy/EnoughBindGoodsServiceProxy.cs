/*
 * Proxy for the EnoughBindGoodsService address offering GetRuleData and GetSelBindGoodsInfo, each
 * as a callback overload and as a blocking overload returning IHashObject. GetRuleData sends a
 * param object, and GetSelBindGoodsInfo sends a ptypeid string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PromoForBill.Proxy
{
	/// <summary>
	/// CarpaServer.PromoForBill.EnoughBindGoodsServiceProxy
	/// </summary>
	public class EnoughBindGoodsServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// EnoughBindGoodsServiceProxy类的构造函数
		/// </summary>
		public EnoughBindGoodsServiceProxy() : base("CarpaServer/CarpaServer.PromoForBill.EnoughBindGoodsService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetRuleData
		///</summary>
		public void GetRuleData(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The param object is forwarded whole under the key param; its contents are not
			// inspected here.
			Invoke<IHashObject>("GetRuleData", new HashObject(new string[]{"param" }, new object[]{param }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetRuleData
		///</summary>
		public IHashObject GetRuleData(IHashObject param)
		{
			return Invoke<IHashObject>("GetRuleData", new HashObject(new string[]{"param" }, new object[]{param }));
		}
		///<summary>
		///类型：Method
		///异步方法GetSelBindGoodsInfo
		///</summary>
		public void GetSelBindGoodsInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetSelBindGoodsInfo", new HashObject(new string[]{"ptypeid" }, new object[]{ptypeid }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetSelBindGoodsInfo
		///</summary>
		public IHashObject GetSelBindGoodsInfo(string ptypeid)
		{
			// Blocking form of GetSelBindGoodsInfo; its method name and ptypeid key must stay in
			// step with the callback overload above.
			return Invoke<IHashObject>("GetSelBindGoodsInfo", new HashObject(new string[]{"ptypeid" }, new object[]{ptypeid }));
		}
	}
}
