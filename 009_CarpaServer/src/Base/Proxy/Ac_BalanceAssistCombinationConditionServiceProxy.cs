/*
 * Proxy for the Ac_BalanceAssistCombinationConditionService address, exposing the same two
 * operations and argument keys as AcBalanceAssistConditionServiceProxy but bound to a different
 * service address in its constructor. Each operation has a callback overload and a blocking
 * overload, returning IHashObject or bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.Ac_BalanceAssistCombinationConditionServiceProxy
	/// </summary>
	public class Ac_BalanceAssistCombinationConditionServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Ac_BalanceAssistCombinationConditionServiceProxy类的构造函数
		/// </summary>
		public Ac_BalanceAssistCombinationConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_BalanceAssistCombinationConditionService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetFyearOrFperiod
		///</summary>
		public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[]{"par" }, new object[]{par }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetFyearOrFperiod
		///</summary>
		public IHashObject GetFyearOrFperiod(IHashObject par)
		{
			// Returns the server's IHashObject directly instead of through onSuccess; the par
			// value is sent unchanged under the key par.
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
			// The stypeid key string is what gets sent, so renaming the C# parameter alone changes
			// nothing in the request.
			return Invoke<bool>("IsSelfVerify", new HashObject(new string[]{"stypeid" }, new object[]{stypeid }));
		}
	}
}
