/*
 * Proxy for a data transfer page service. Its methods send flat named arguments rather than one
 * wrapped object, with keys matching the argument names. Getsonid, removeBaseType and
 * FindIfHaveData each come in a callback form and a returning form with the same remote name. Save
 * exists only in callback form. Reply types vary by call: string, IList, IHashObject or int.
 */
namespace CarpaServer.Service.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class DataTransfer_QtsrServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DataTransfer_QtsrServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.DataTransfer_QtsrService.ajax")
		{
		}
		
		public void Getsonid(string id, string typeName, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke<string>("Getsonid", new Carpa.Collections.HashObject(new string[] {"id", "typeName"}, new object[] {id, typeName}), onSuccess, 
					null);
		}
		
		public string Getsonid(string id, string typeName)
		{
			return this.Invoke<string>("Getsonid", new Carpa.Collections.HashObject(new string[] {"id", "typeName"}, new object[] {id, typeName}));
		}
		
		/// <summary>
		/// valueList is a single string, not a collection, and the reply is typed as a list.
		/// </summary>
		public void removeBaseType(string valueList, string tablename, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("removeBaseType", new Carpa.Collections.HashObject(new string[] {"valueList", "tablename"}, new object[] {
										valueList, tablename}), onSuccess, null);
		}
		
		public System.Collections.IList removeBaseType(string valueList, string tablename)
		{
			return this.Invoke<System.Collections.IList>("removeBaseType", new Carpa.Collections.HashObject(new string[] {"valueList", "tablename"}, new object[] {
										valueList, tablename}));
		}
		
		/// <summary>
		/// arrayValue and arrayName are sent as two separate arrays. The proxy does not compare
		/// their lengths or pair their items, so any link between them depends on the caller
		/// keeping them aligned.
		/// </summary>
		public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", new Carpa.Collections.HashObject(new string[] {"dbname", "arrayValue", 
								"arrayName"}, new object[] {dbname, arrayValue, 
								arrayName}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", new Carpa.Collections.HashObject(new string[] {"dbname", "arrayValue", 
								"arrayName"}, new object[] {dbname, arrayValue, 
								arrayName}));
		}
		
		/// <summary>
		/// Callback form only, delivering an int result; no returning overload exists for Save.
		/// </summary>
		public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			this.Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
	}
}
