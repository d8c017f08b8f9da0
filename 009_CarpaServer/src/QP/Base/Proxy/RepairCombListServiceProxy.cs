/*
 * Client-side proxy for the RepairCombList service. Three calls take a string "typeid", and one
 * takes a "data" map. IfHaveItems, UpdateItems and DelData each have a callback form and a
 * returning form, while GetLayerPath has only the callback form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class RepairCombListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public RepairCombListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairCombListService.ajax")
		{
		}
		/// <summary>
		/// The typeid string is sent under the key "typeid". The bool result goes to onSuccess.
		/// </summary>
		public void IfHaveItems(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		base.Invoke<bool>("IfHaveItems", new Carpa.Collections.HashObject(new string[] {"typeid"},new object[] {typeid}), onSuccess, null);}
		/// <summary>
		/// Returning form: it passes the same single key and returns Invoke's bool.
		/// </summary>
		public bool IfHaveItems(string typeid) {
		return base.Invoke<bool>("IfHaveItems", new Carpa.Collections.HashObject(new string[] {"typeid"},new object[] {typeid}));}
		/// <summary>
		/// Same "typeid" key, but the result is typed as string.
		/// </summary>
		public void UpdateItems(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("UpdateItems", new Carpa.Collections.HashObject(new string[] {"typeid"},new object[] {typeid}), onSuccess, null);}
		public string UpdateItems(string typeid) {
		return base.Invoke<string>("UpdateItems", new Carpa.Collections.HashObject(new string[] {"typeid"},new object[] {typeid}));}
		/// <summary>
		/// Callback-only; a caller needing the string synchronously has no overload here.
		/// </summary>
		public void GetLayerPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("GetLayerPath", new Carpa.Collections.HashObject(new string[] {"typeid"},new object[] {typeid}), onSuccess, null);}
		/// <summary>
		/// Sends the map under "data" and gets an int back.
		/// </summary>
		public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
		base.Invoke<int>("DelData", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}), onSuccess, null);}
		/// <summary>
		/// Returning form of DelData, giving Invoke's int directly.
		/// </summary>
		public int DelData(Carpa.Collections.IHashObject data) {
		return base.Invoke<int>("DelData", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}));}
	}
}
