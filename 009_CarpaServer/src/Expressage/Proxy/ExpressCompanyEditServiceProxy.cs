/*
 * Proxy for the ExpressCompanyEditService address exposing five remote operations, each with a
 * callback overload and a blocking overload. GetInfoById returns one IHashObject, GetInfoByIds an
 * IList, SaveData and EditData an int, and ExistEqualName a bool. Each overload pair sends the
 * same method name and argument keys, so a change to one must be copied to its twin.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Expressage.Proxy
{
	/// <summary>
	/// CarpaServer.Expressage.ExpressCompanyEditServiceProxy
	/// </summary>
	public class ExpressCompanyEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// ExpressCompanyEditServiceProxy类的构造函数
		/// </summary>
		public ExpressCompanyEditServiceProxy() : base("CarpaServer/CarpaServer.Expressage.ExpressCompanyEditService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetInfoById
		///</summary>
		public void GetInfoById(string id, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The id is sent as a string under the key id, and the result arrives as one
			// IHashObject in onSuccess.
			Invoke<IHashObject>("GetInfoById", new HashObject(new string[]{"id" }, new object[]{id }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetInfoById
		///</summary>
		public IHashObject GetInfoById(string id)
		{
			return Invoke<IHashObject>("GetInfoById", new HashObject(new string[]{"id" }, new object[]{id }));
		}
		///<summary>
		///类型：Method
		///异步方法GetInfoByIds
		///</summary>
		public void GetInfoByIds(string ids, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// All ids travel together in one string under the key ids, and the result comes back
			// as a single non-generic IList.
			Invoke<IList>("GetInfoByIds", new HashObject(new string[]{"ids" }, new object[]{ids }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetInfoByIds
		///</summary>
		public IList GetInfoByIds(string ids)
		{
			return Invoke<IList>("GetInfoByIds", new HashObject(new string[]{"ids" }, new object[]{ids }));
		}
		///<summary>
		///类型：Method
		///异步方法SaveData
		///</summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("SaveData", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法SaveData
		///</summary>
		public int SaveData(IHashObject data)
		{
			// SaveData and EditData share the same argument shape and int return type and differ
			// only in the method name they send.
			return Invoke<int>("SaveData", new HashObject(new string[]{"data" }, new object[]{data }));
		}
		///<summary>
		///类型：Method
		///异步方法EditData
		///</summary>
		public void EditData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("EditData", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法EditData
		///</summary>
		public int EditData(IHashObject data)
		{
			return Invoke<int>("EditData", new HashObject(new string[]{"data" }, new object[]{data }));
		}
		///<summary>
		///类型：Method
		///异步方法ExistEqualName
		///</summary>
		public void ExistEqualName(string name, string id, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Sends name and id as two entries in that order; the parallel key and value arrays
			// must keep the same positions.
			Invoke<bool>("ExistEqualName", new HashObject(new string[]{"name","id" }, new object[]{name,id }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法ExistEqualName
		///</summary>
		public bool ExistEqualName(string name, string id)
		{
			// The blocking form returns the server's bool directly.
			return Invoke<bool>("ExistEqualName", new HashObject(new string[]{"name","id" }, new object[]{name,id }));
		}
	}
}
