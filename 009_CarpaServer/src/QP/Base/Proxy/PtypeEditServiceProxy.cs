/*
 * Client-side proxy for the Ptype edit service. Every method builds a HashObject from literal key
 * names and the arguments in matching order, then calls base.Invoke with the remote method name.
 * Most calls come in pairs: one passes onSuccess and null and returns nothing, the other passes
 * only the name and map and returns Invoke's result. AddCategory, Add, Save and DelImg have only
 * the callback form. DelTemp uses the non-generic Invoke, so neither of its forms yields a value.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class PtypeEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PtypeEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.PtypeEditService.ajax")
		{
		}
		/// <summary>
		/// Takes a plain string id instead of a map; it is sent under the key "ptypeid". The result
		/// map goes to onSuccess.
		/// </summary>
		public void GetDeletedandstopbuyById(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
		base.Invoke<Carpa.Collections.IHashObject>("GetDeletedandstopbuyById", new Carpa.Collections.HashObject(new string[] {"ptypeid"},new object[] {ptypeid}), onSuccess, null);}
		/// <summary>
		/// Returning counterpart: it builds the identical argument map and returns the IHashObject
		/// from Invoke.
		/// </summary>
		public Carpa.Collections.IHashObject GetDeletedandstopbuyById(string ptypeid) {
		return base.Invoke<Carpa.Collections.IHashObject>("GetDeletedandstopbuyById", new Carpa.Collections.HashObject(new string[] {"ptypeid"},new object[] {ptypeid}));}
		/// <summary>
		/// Same "ptypeid" key as above, but the result is typed as a non-generic IList.
		/// </summary>
		public void GetImgList(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
		base.Invoke<System.Collections.IList>("GetImgList", new Carpa.Collections.HashObject(new string[] {"ptypeid"},new object[] {ptypeid}), onSuccess, null);}
		public System.Collections.IList GetImgList(string ptypeid) {
		return base.Invoke<System.Collections.IList>("GetImgList", new Carpa.Collections.HashObject(new string[] {"ptypeid"},new object[] {ptypeid}));}
		/// <summary>
		/// The handler here is the non-generic WebServiceSucceedEventHandler, matching the untyped
		/// Invoke, which carries no result value.
		/// </summary>
		public void DelTemp(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
		base.Invoke("DelTemp", new Carpa.Collections.HashObject(new string[] {"ptypeid"},new object[] {ptypeid}), onSuccess, null);}
		/// <summary>
		/// Blocking form with no return value. Callers learn only that Invoke returned, not any
		/// data.
		/// </summary>
		public void DelTemp(string ptypeid) {
		base.Invoke("DelTemp", new Carpa.Collections.HashObject(new string[] {"ptypeid"},new object[] {ptypeid}));}
		/// <summary>
		/// The three Exists calls all send one map under "obj" and get a string back. Only the
		/// remote method name differs between them.
		/// </summary>
		public void ExistsFullName(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("ExistsFullName", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		public string ExistsFullName(Carpa.Collections.IHashObject obj) {
		return base.Invoke<string>("ExistsFullName", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}));}
		/// <summary>
		/// Same shape as ExistsFullName, aimed at the remote ExistsEntryCode method.
		/// </summary>
		public void ExistsEntryCode(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("ExistsEntryCode", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		public string ExistsEntryCode(Carpa.Collections.IHashObject obj) {
		return base.Invoke<string>("ExistsEntryCode", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}));}
		/// <summary>
		/// AddCategory, Add and Save send the map under "obj" and report a bool only through
		/// onSuccess.
		/// </summary>
		public void AddCategory(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		base.Invoke<bool>("AddCategory", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		public void Add(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		base.Invoke<bool>("Add", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		/// <summary>
		/// Third Exists pair, aimed at the remote ExistsUserCode method.
		/// </summary>
		public void ExistsUserCode(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("ExistsUserCode", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		public string ExistsUserCode(Carpa.Collections.IHashObject obj) {
		return base.Invoke<string>("ExistsUserCode", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}));}
		/// <summary>
		/// Callback-only save; there is no returning overload.
		/// </summary>
		public void Save(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		/// <summary>
		/// Unlike the other "obj" calls, this one yields a map rather than a bool or string, and it
		/// has no returning overload.
		/// </summary>
		public void DelImg(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
		base.Invoke<Carpa.Collections.IHashObject>("DelImg", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
	}
}
