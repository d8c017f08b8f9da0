using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// Client-side proxy for the data-transfer service. Every method builds a HashObject whose key
	/// array and value array must line up position by position, then calls base.Invoke. Getsonid,
	/// removePtype and FindIfHaveData come in callback and returning pairs, while Save is
	/// callback-only.
	/// </summary>
	public class DataTransferServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DataTransferServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransferService.ajax")
		{
		}
		/// <summary>
		/// Two strings are sent in key order "id", then "typeName". If the two arrays were
		/// reordered differently, the values would land under the wrong keys.
		/// </summary>
		public void Getsonid(string id, string typeName, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("Getsonid", new Carpa.Collections.HashObject(new string[] {"id","typeName"},new object[] {id,typeName}), onSuccess, null);}
		public string Getsonid(string id, string typeName) {
		return base.Invoke<string>("Getsonid", new Carpa.Collections.HashObject(new string[] {"id","typeName"},new object[] {id,typeName}));}
		/// <summary>
		/// valueList travels as a single string under "valueList", yet the result is typed as
		/// IList.
		/// </summary>
		public void removePtype(string valueList, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
		base.Invoke<System.Collections.IList>("removePtype", new Carpa.Collections.HashObject(new string[] {"valueList"},new object[] {valueList}), onSuccess, null);}
		public System.Collections.IList removePtype(string valueList) {
		return base.Invoke<System.Collections.IList>("removePtype", new Carpa.Collections.HashObject(new string[] {"valueList"},new object[] {valueList}));}
		/// <summary>
		/// The two string arrays are placed in the map as array objects under their own keys, not
		/// flattened. The three keys keep the parameter order.
		/// </summary>
		public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
		base.Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", new Carpa.Collections.HashObject(new string[] {"dbname","arrayValue","arrayName"},new object[] {dbname,arrayValue,arrayName}), onSuccess, null);}
		/// <summary>
		/// Returning form: it builds the same three-key map and returns the IHashObject from
		/// Invoke.
		/// </summary>
		public Carpa.Collections.IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
		return base.Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", new Carpa.Collections.HashObject(new string[] {"dbname","arrayValue","arrayName"},new object[] {dbname,arrayValue,arrayName}));}
		/// <summary>
		/// Sends the map under "data"; the int result reaches the caller only through onSuccess.
		/// </summary>
		public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
		base.Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}), onSuccess, null);}
	}
}
