/*
 * Client-side proxy that forwards calls to the WorkTimeSetupService address given in the
 * constructor, packing each argument into a HashObject under a fixed key string. SaveData reports
 * completion only through a callback, while GetNewSourse can be called with a callback or as a
 * blocking call that returns an IHashObject.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Attendance.Proxy
{
	/// <summary>
	/// CarpaServer.Attendance.WorkTimeSetupServiceProxy
	/// </summary>
	public class WorkTimeSetupServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// WorkTimeSetupServiceProxy类的构造函数
		/// </summary>
		public WorkTimeSetupServiceProxy() : base("CarpaServer/CarpaServer.Attendance.WorkTimeSetupService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法SaveData
		///</summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("SaveData", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
		///<summary>
		///类型：Method
		///异步方法GetNewSourse
		///</summary>
		public void GetNewSourse(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetNewSourse", new HashObject(new string[]{"stypeid" }, new object[]{stypeid }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetNewSourse
		///</summary>
		public IHashObject GetNewSourse(string stypeid)
		{
			// Sends the same method name and stypeid key as the callback overload above, so a
			// change to one must be made to both.
			return Invoke<IHashObject>("GetNewSourse", new HashObject(new string[]{"stypeid" }, new object[]{stypeid }));
		}
	}
}
