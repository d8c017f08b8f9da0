/*
 * Proxy for the AcBalanceAssistConditionService address that offers two remote operations,
 * GetFyearOrFperiod and IsSelfVerify, each in a callback form and a blocking form. Each call wraps
 * its single argument in a one-entry HashObject under a fixed key string, and each overload pair
 * sends the same method name and key.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.AcBalanceAssistConditionServiceProxy
	/// </summary>
	public class AcBalanceAssistConditionServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// AcBalanceAssistConditionServiceProxy类的构造函数
		/// </summary>
		public AcBalanceAssistConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.AcBalanceAssistConditionService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetFyearOrFperiod
		///</summary>
		public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The whole par object travels as one value under the key par rather than being split
			// into separate entries.
			Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[]{"par" }, new object[]{par }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetFyearOrFperiod
		///</summary>
		public IHashObject GetFyearOrFperiod(IHashObject par)
		{
			return Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[]{"par" }, new object[]{par }));
		}
		///<summary>
		///类型：Method
		///异步方法IsSelfVerify
		///</summary>
		public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("IsSelfVerify", new HashObject(new string[]{"stypeid" }, new object[]{stypeid }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法IsSelfVerify
		///</summary>
		public bool IsSelfVerify(string stypeid)
		{
			// The blocking form returns the bool directly; its method name and key must stay
			// matched with the callback form above.
			return Invoke<bool>("IsSelfVerify", new HashObject(new string[]{"stypeid" }, new object[]{stypeid }));
		}
	}
}
