/*
 * Proxy for the PersonalHomePageService address with three callback-only operations:
 * GetDisplayIndex yields a bool, GetHit an IList, and ChangePage_Update uses the untyped handler.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PersonalHomePage.Proxy
{
	/// <summary>
	/// CarpaServer.PersonalHomePage.PersonalHomePageServiceProxy
	/// </summary>
	public class PersonalHomePageServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// PersonalHomePageServiceProxy类的构造函数
		/// </summary>
		public PersonalHomePageServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.PersonalHomePageService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetDisplayIndex
		///</summary>
		public void GetDisplayIndex(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Takes no arguments, so an empty HashObject is sent in place of a parameter table.
			Invoke<bool>("GetDisplayIndex", new HashObject(), onSuccess);
		}
		///<summary>
		///类型：Method
		///异步方法GetHit
		///</summary>
		public void GetHit(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetHit", new HashObject(new string[]{"param" }, new object[]{param }), onSuccess);
		}
		///<summary>
		///类型：Method
		///异步方法ChangePage_Update
		///</summary>
		public void ChangePage_Update(int val, WebServiceSucceedEventHandler onSuccess)
		{
			// The int val is boxed into the object array before being sent under the key val.
			Invoke("ChangePage_Update", new HashObject(new string[]{"val" }, new object[]{val }), onSuccess);
		}
	}
}
