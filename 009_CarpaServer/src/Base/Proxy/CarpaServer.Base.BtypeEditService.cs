/*
 * Proxy for the BtypeEditService endpoint. The constructor fixes the endpoint path, and every
 * method forwards a call to the server method named by its first string argument. The arguments
 * are packed into a HashObject built from a key array and a value array that are paired by
 * position. Most operations come in two forms: one hands the typed result to a
 * WebServiceSucceedEventHandler, and the other returns the same typed result from Invoke directly.
 * The class declares no fields, so each call carries all of its input in its own arguments.
 * Results come back as IHashObject, IList, bool or string, and DelTemp returns none.
 */
namespace CarpaServer.Base.Proxy
{
	using System.Collections;
	using System.Collections.Generic;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Base;

	/// <summary>
	/// 往来单位与客户管理共用服务类
	/// </summary>
	public class BtypeEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 往来单位与客户管理共用服务类
		/// </summary>
		public BtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.BtypeEditService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ToUpperORLowerPage(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The argument is sent under the key "data". This callback form gives the IHashObject
			// result to onSuccess, and the overload below returns it instead.
			this.Invoke<IHashObject>("ToUpperORLowerPage", new HashObject(new []{"data"}, new object[]{ data }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public IHashObject ToUpperORLowerPage(IHashObject data) {
			// This uses the same method name and key as the callback form above. When either one
			// changes, change both overloads together so they keep invoking the same server method
			// with the same argument.
			return this.Invoke<IHashObject>("ToUpperORLowerPage", new HashObject(new []{"data"}, new object[]{ data }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void GetCustomField(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The id is sent under "btypeid", and the server's reply is read as an IHashObject.
			this.Invoke<IHashObject>("GetCustomField", new HashObject(new []{"btypeid"}, new object[]{ btypeid }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public IHashObject GetCustomField(string btypeid) {
			// Same request as the callback form. The IHashObject comes back to the caller instead
			// of going to a handler.
			return this.Invoke<IHashObject>("GetCustomField", new HashObject(new []{"btypeid"}, new object[]{ btypeid }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void GetImgList_Copy(string btypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// GetImgList_Copy and GetImgList further down both send "btypeid" and both read an
			// IList. They differ only in the server method name they pass to Invoke.
			this.Invoke<IList>("GetImgList_Copy", new HashObject(new []{"btypeid"}, new object[]{ btypeid }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public IList GetImgList_Copy(string btypeid) {
			return this.Invoke<IList>("GetImgList_Copy", new HashObject(new []{"btypeid"}, new object[]{ btypeid }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ifUsedByTrasportBill(string typeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The id is keyed "typeid" here, not "btypeid" as in the image calls, and the reply is
			// read as a bool.
			this.Invoke<bool>("ifUsedByTrasportBill", new HashObject(new []{"typeid"}, new object[]{ typeid }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool ifUsedByTrasportBill(string typeid) {
			// Returns the bool directly, with the same name and key as the callback form.
			return this.Invoke<bool>("ifUsedByTrasportBill", new HashObject(new []{"typeid"}, new object[]{ typeid }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void getToday(string nothing, WebServiceSucceedEventHandler<string> onSuccess) {
			// Only a callback form exists. The caller's string is sent under the key "nothing",
			// and the string reply goes to onSuccess.
			this.Invoke<string>("getToday", new HashObject(new []{"nothing"}, new object[]{ nothing }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
			// The whole object goes under "obj" and the reply is read as a string.
			// ExistsFullNameAll below sends the same key but reads a bool, so the two replies
			// cannot be swapped.
			this.Invoke<string>("ExistsFullName", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public string ExistsFullName(IHashObject obj) {
			return this.Invoke<string>("ExistsFullName", new HashObject(new []{"obj"}, new object[]{ obj }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ExistsFullNameAll(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Same "obj" key as ExistsFullName, but the reply type given to Invoke is bool.
			this.Invoke<bool>("ExistsFullNameAll", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool ExistsFullNameAll(IHashObject obj) {
			return this.Invoke<bool>("ExistsFullNameAll", new HashObject(new []{"obj"}, new object[]{ obj }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void AddCategory(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Callback form only. Unlike Add and Save, it sends just the "obj" key with no "list"
			// entry.
			this.Invoke<bool>("AddCategory", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Add(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Only an asynchronous form exists. The object is sent under "obj"; the edit page has no
			// rule grid, so "list" (the server's delivery rules) is sent as null and the rules stay.
			this.Invoke<bool>("Add", new HashObject(new []{"obj", "list"}, new object[]{ obj, null }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
			// Like ExistsFullName, this reads a string reply, whereas ExistsArea and ExistsEmp
			// read a bool.
			this.Invoke<string>("ExistsUserCode", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public string ExistsUserCode(IHashObject obj) {
			return this.Invoke<string>("ExistsUserCode", new HashObject(new []{"obj"}, new object[]{ obj }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ExistsArea(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The object is sent under "obj" and the reply is read as a bool.
			this.Invoke<bool>("ExistsArea", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool ExistsArea(IHashObject obj) {
			return this.Invoke<bool>("ExistsArea", new HashObject(new []{"obj"}, new object[]{ obj }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void getBtypeId(string usercode, WebServiceSucceedEventHandler<string> onSuccess) {
			// The lookup value is keyed "usercode", and the reply is read as a string.
			this.Invoke<string>("getBtypeId", new HashObject(new []{"usercode"}, new object[]{ usercode }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public string getBtypeId(string usercode) {
			return this.Invoke<string>("getBtypeId", new HashObject(new []{"usercode"}, new object[]{ usercode }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void ExistsEmp(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Same shape as ExistsArea: the object goes under "obj" and a bool comes back.
			this.Invoke<bool>("ExistsEmp", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool ExistsEmp(IHashObject obj) {
			return this.Invoke<bool>("ExistsEmp", new HashObject(new []{"obj"}, new object[]{ obj }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Only an asynchronous form exists. The bool result reaches onSuccess; "list" is null
			// as in Add.
			this.Invoke<bool>("Save", new HashObject(new []{"obj", "list"}, new object[]{ obj, null }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void SyncBtypeInfo(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
			// The object is sent under "obj", and the reply is read as a string rather than a
			// bool.
			this.Invoke<string>("SyncBtypeInfo", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public string SyncBtypeInfo(IHashObject obj) {
			return this.Invoke<string>("SyncBtypeInfo", new HashObject(new []{"obj"}, new object[]{ obj }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The argument is keyed "pdata", not "data" as in ToUpperORLowerPage, so the key must
			// be kept as written.
			this.Invoke<IHashObject>("getBase", new HashObject(new []{"pdata"}, new object[]{ pdata }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public IHashObject getBase(IHashObject pdata) {
			return this.Invoke<IHashObject>("getBase", new HashObject(new []{"pdata"}, new object[]{ pdata }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void GetImgList(string btypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Sends "btypeid" and reads an IList, in the same way as GetImgList_Copy.
			this.Invoke<IList>("GetImgList", new HashObject(new []{"btypeid"}, new object[]{ btypeid }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public IList GetImgList(string btypeid) {
			return this.Invoke<IList>("GetImgList", new HashObject(new []{"btypeid"}, new object[]{ btypeid }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void DelImg(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Callback form only. The object goes under "obj", and the IHashObject reply reaches
			// onSuccess.
			this.Invoke<IHashObject>("DelImg", new HashObject(new []{"obj"}, new object[]{ obj }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void DelTemp(string btypeid, WebServiceSucceedEventHandler onSuccess) {
			// This uses the non-generic Invoke and WebServiceSucceedEventHandler, so onSuccess
			// receives no typed result.
			this.Invoke("DelTemp", new HashObject(new []{"btypeid"}, new object[]{ btypeid }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void DelTemp(string btypeid) {
			// The synchronous form returns nothing. It only issues the call with "btypeid".
			this.Invoke("DelTemp", new HashObject(new []{"btypeid"}, new object[]{ btypeid }));
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void UseLanvatoTypeCheck(string btypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The id is sent under "btypeid", and the reply is read as a bool in both overloads.
			this.Invoke<bool>("UseLanvatoTypeCheck", new HashObject(new []{"btypeid"}, new object[]{ btypeid }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool UseLanvatoTypeCheck(string btypeid) {
			return this.Invoke<bool>("UseLanvatoTypeCheck", new HashObject(new []{"btypeid"}, new object[]{ btypeid }));
		}
	}
}
