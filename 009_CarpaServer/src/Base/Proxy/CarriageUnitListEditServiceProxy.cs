/*
 * Proxy for the CarriageUnitListEditService address with one callback-only operation, SaveData,
 * which sends a data object and hands an int result to onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.CarriageUnitListEditServiceProxy
	/// </summary>
	public class CarriageUnitListEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// CarriageUnitListEditServiceProxy类的构造函数
		/// </summary>
		public CarriageUnitListEditServiceProxy() : base("CarpaServer/CarpaServer.Base.CarriageUnitListEditService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法SaveData
		///</summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// There is no blocking overload, so the int can only be read inside the callback.
			Invoke<int>("SaveData", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
	}
}
