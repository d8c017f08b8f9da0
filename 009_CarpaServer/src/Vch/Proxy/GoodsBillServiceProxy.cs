/*
 * Wraps named remote service methods as ordinary C# calls. Each public method packs its arguments
 * into a HashObject under fixed key strings and hands that, together with a method-name string, to
 * the Invoke inherited from Carpa.Net.PageServiceProxy. Most remote methods appear twice. One
 * overload takes a WebServiceSucceedEventHandler, returns void and delivers the result to that
 * handler. The other returns what Invoke returns. Some remote methods have only the callback form.
 * The class declares no fields and its constructor only forwards servicePath to the base, so the
 * methods share no state of their own and may be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// Being abstract, this type is only used through subclasses, and each subclass supplies the
	/// service path through the protected constructor. Everything Invoke needs beyond the method
	/// name and the argument hash has to come from the base class, because this class stores
	/// nothing.
	/// </summary>
	public abstract class GoodsBillServiceProxy: Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// The body is empty on purpose, as all setup belongs to the base. servicePath is passed on
		/// unchanged and no copy of it is kept here, so a subclass cannot read it back through this
		/// class.
		/// </summary>
		protected GoodsBillServiceProxy(string servicePath) :base(servicePath)
		{

		}
		/// <summary>
		/// Callback form. The call itself returns void, and the string produced by the remote
		/// method reaches onSuccess. The keys and values arrays are written in the same order, so
		/// "obj" pairs with the obj argument by index. Reordering one array without the other would
		/// send values under the wrong names.
		/// </summary>
		public void GetVerifyStypeId(IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			// The remote target is chosen by this string, not by the C# method name. Renaming the
			// C# method leaves the call unchanged, but editing the string points it at a different
			// remote method.
			string methodName = "GetVerifyStypeId";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			// The trailing null fills Invoke's fourth argument. The callback overloads here pass
			// null there, apart from GetNCustomerTotal_S at the end, which uses a three-argument
			// Invoke instead.
			Invoke<System.String>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form of the same remote call. Invoke&lt;string&gt; yields the result and this
		/// method hands it straight back, so a null or empty string from the service reaches the
		/// caller unchanged.
		/// </summary>
		public System.String GetVerifyStypeId(IHashObject obj)
		{
			string methodName = "GetVerifyStypeId";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			// Both overloads must keep the same name string and key. If only one is edited, the
			// two forms would reach different remote methods or send the argument under different
			// names.
			return Invoke<System.String>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The whole obj hash is stored as one value under the key "obj", so it travels as a single
		/// nested argument rather than being spread into top-level keys of the request hash.
		/// </summary>
		public void GetVourchBillId(IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetVourchBillId";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Returns the IHashObject produced by Invoke without inspecting it. Callers read fields
		/// from it by key and must cope with whatever keys the remote side puts in.
		/// </summary>
		public Carpa.Collections.IHashObject GetVourchBillId(IHashObject obj)
		{
			string methodName = "GetVourchBillId";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The remote method has no result, so the non-generic Invoke and the non-generic
		/// WebServiceSucceedEventHandler are used. onSuccess only signals completion and gets no
		/// typed value.
		/// </summary>
		public void ChangeCostomInfo(IHashObject objList, System.Int32 billtype,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "ChangeCostomInfo";
			string[] keys = new string[] { "objList", "billtype" };
			// billtype is an Int32, so it is boxed when stored in the object array. "objList"
			// comes first and "billtype" second in both arrays, so each name keeps its value.
			object[] values = new object[] { objList, billtype };
			Invoke( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form with no result. It returns once the non-generic Invoke returns, and the
		/// caller gets nothing to inspect.
		/// </summary>
		public void ChangeCostomInfo(IHashObject objList, System.Int32 billtype)
		{
			string methodName = "ChangeCostomInfo";
			string[] keys = new string[] { "objList", "billtype" };
			object[] values = new object[] { objList, billtype };
			Invoke( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// billDetails is a non-generic IList, so rows of any type can be sent. What each element
		/// must hold is decided by the remote method; nothing here checks it before Invoke.
		/// </summary>
		public void CheckOrderBillIsStop(System.Int32 billType, System.Collections.IList billDetails,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			string methodName = "CheckOrderBillIsStop";
			string[] keys = new string[] { "billType", "billDetails" };
			object[] values = new object[] { billType, billDetails };
			Invoke<System.String>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// An empty or null billDetails is still packed and sent, because no argument is validated
		/// on this side. The remote string comes back exactly as Invoke returns it.
		/// </summary>
		public System.String CheckOrderBillIsStop(System.Int32 billType, System.Collections.IList billDetails)
		{
			string methodName = "CheckOrderBillIsStop";
			string[] keys = new string[] { "billType", "billDetails" };
			object[] values = new object[] { billType, billDetails };
			return Invoke<System.String>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// billNumberId is a string here, while LoadDeliveryBill, LoadBill and other calls in this
		/// class take bill number ids as Int32. The declared parameter type decides what gets
		/// boxed, so a caller holding an int must convert it for this method.
		/// </summary>
		public void LoadOldBillIndex(System.String billNumberId,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "LoadOldBillIndex";
			string[] keys = new string[] { "billNumberId" };
			object[] values = new object[] { billNumberId };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// The result is a non-generic IList, so its elements come back typed as object and the
		/// caller casts each one.
		/// </summary>
		public System.Collections.IList LoadOldBillIndex(System.String billNumberId)
		{
			string methodName = "LoadOldBillIndex";
			string[] keys = new string[] { "billNumberId" };
			object[] values = new object[] { billNumberId };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The caller's param hash becomes the single value under "param". The callback receives an
		/// IHashObject built by the remote side.
		/// </summary>
		public void GetRowPriceFormPriceRule(IHashObject param,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetRowPriceFormPriceRule";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above. The same key and name string are used, and the
		/// IHashObject result is returned without any check.
		/// </summary>
		public Carpa.Collections.IHashObject GetRowPriceFormPriceRule(IHashObject param)
		{
			string methodName = "GetRowPriceFormPriceRule";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// billtype is a string in this method, whereas ChangeCostomInfo and CheckOrderBillIsStop
		/// take an Int32 under a similar key. The key name does not fix the type; the C# parameter
		/// type decides what value is boxed and sent.
		/// </summary>
		public void IfUseSeniorPlan(System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IfUseSeniorPlan";
			string[] keys = new string[] { "billtype" };
			object[] values = new object[] { billtype };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Invoke&lt;bool&gt; returns a value type, so this overload can never hand back null. The
		/// caller always gets true or false.
		/// </summary>
		public System.Boolean IfUseSeniorPlan(System.String billtype)
		{
			string methodName = "IfUseSeniorPlan";
			string[] keys = new string[] { "billtype" };
			object[] values = new object[] { billtype };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The remote result is typed decimal, and the generic handler passes it to onSuccess
		/// already as that type.
		/// </summary>
		public void GetBtypeSaleDiscount(System.String btypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Decimal> onSuccess)
		{
			string methodName = "GetBtypeSaleDiscount";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			Invoke<System.Decimal>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Returns the decimal from Invoke directly. Because it is decimal rather than double,
		/// arithmetic on it at the call site keeps exact base-10 digits.
		/// </summary>
		public System.Decimal GetBtypeSaleDiscount(System.String btypeid)
		{
			string methodName = "GetBtypeSaleDiscount";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			return Invoke<System.Decimal>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two string ids are sent under "stypeid" and "ptypeid", in that order. Swapping the
		/// arguments at a call site swaps which value lands under which key, and the compiler
		/// cannot catch it because both are strings.
		/// </summary>
		public void GetDefaultStock(System.String stypeid, System.String ptypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetDefaultStock";
			string[] keys = new string[] { "stypeid", "ptypeid" };
			object[] values = new object[] { stypeid, ptypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same two keys. The IHashObject result is passed through
		/// untouched.
		/// </summary>
		public Carpa.Collections.IHashObject GetDefaultStock(System.String stypeid, System.String ptypeid)
		{
			string methodName = "GetDefaultStock";
			string[] keys = new string[] { "stypeid", "ptypeid" };
			object[] values = new object[] { stypeid, ptypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same shape as GetDefaultStock, but keyed "ptypeid" then "ktypeid" and aimed at a
		/// different remote name. The two methods send different key sets, so they are not
		/// interchangeable.
		/// </summary>
		public void GetDefaultStockforPtype(System.String ptypeid, System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetDefaultStockforPtype";
			string[] keys = new string[] { "ptypeid", "ktypeid" };
			object[] values = new object[] { ptypeid, ktypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetDefaultStockforPtype(System.String ptypeid, System.String ktypeid)
		{
			string methodName = "GetDefaultStockforPtype";
			string[] keys = new string[] { "ptypeid", "ktypeid" };
			object[] values = new object[] { ptypeid, ktypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The result is an Int32 rather than a bool, so the callback receives a number. Any
		/// meaning of specific values is set by the remote side, not by this proxy.
		/// </summary>
		public void GetBtypePriceTrackEnabled(System.String btypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "GetBtypePriceTrackEnabled";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form. The Int32 is returned by value, so an absent answer cannot show up as
		/// null here.
		/// </summary>
		public System.Int32 GetBtypePriceTrackEnabled(System.String btypeid)
		{
			string methodName = "GetBtypePriceTrackEnabled";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			return Invoke<System.Int32>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// ombillidlist is sent as one string exactly as given. If several ids are to be passed,
		/// the caller joins them before the call, because this method does not split or format
		/// them.
		/// </summary>
		public void GetOMPromptByOMBillid(System.String ombillidlist, System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			string methodName = "GetOMPromptByOMBillid";
			string[] keys = new string[] { "ombillidlist", "billtype" };
			object[] values = new object[] { ombillidlist, billtype };
			Invoke<System.String>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin. The keys "ombillidlist" and "billtype" must match the callback overload
		/// so both reach the remote method with the same names.
		/// </summary>
		public System.String GetOMPromptByOMBillid(System.String ombillidlist, System.String billtype)
		{
			string methodName = "GetOMPromptByOMBillid";
			string[] keys = new string[] { "ombillidlist", "billtype" };
			object[] values = new object[] { ombillidlist, billtype };
			return Invoke<System.String>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Packs a single string under "billnumberidlist", like GetOMPromptByOMBillid but without a
		/// bill type. The two call different remote names.
		/// </summary>
		public void GetOMPrompt(System.String billnumberidlist,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			string methodName = "GetOMPrompt";
			string[] keys = new string[] { "billnumberidlist" };
			object[] values = new object[] { billnumberidlist };
			Invoke<System.String>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Returns the remote string as is. An empty input string is still sent, since nothing here
		/// checks it.
		/// </summary>
		public System.String GetOMPrompt(System.String billnumberidlist)
		{
			string methodName = "GetOMPrompt";
			string[] keys = new string[] { "billnumberidlist" };
			object[] values = new object[] { billnumberidlist };
			return Invoke<System.String>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings go in under "btypeid" and "stypeid", and the callback gets an IHashObject.
		/// The argument order matters for the same reason as in GetDefaultStock.
		/// </summary>
		public void GetYSYFTotal(System.String btypeid, System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetYSYFTotal";
			string[] keys = new string[] { "btypeid", "stypeid" };
			object[] values = new object[] { btypeid, stypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same key order; the result is returned without inspection.
		/// </summary>
		public Carpa.Collections.IHashObject GetYSYFTotal(System.String btypeid, System.String stypeid)
		{
			string methodName = "GetYSYFTotal";
			string[] keys = new string[] { "btypeid", "stypeid" };
			object[] values = new object[] { btypeid, stypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends the same two string keys as GetYSYFTotal plus an Int32 under "btype". The int is
		/// boxed in the object array, and the three-element arrays must stay aligned.
		/// </summary>
		public void GetYSYFYuSYuFTotal(System.String btypeid, System.String stypeid, System.Int32 btype,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetYSYFYuSYuFTotal";
			string[] keys = new string[] { "btypeid", "stypeid", "btype" };
			object[] values = new object[] { btypeid, stypeid, btype };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin. All three keys must match the callback overload.
		/// </summary>
		public Carpa.Collections.IHashObject GetYSYFYuSYuFTotal(System.String btypeid, System.String stypeid, System.Int32 btype)
		{
			string methodName = "GetYSYFYuSYuFTotal";
			string[] keys = new string[] { "btypeid", "stypeid", "btype" };
			object[] values = new object[] { btypeid, stypeid, btype };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends one "etypeid" string and expects a non-generic IList back. QueryEmployeeInfo sends
		/// an identical request hash but names a different remote method and expects an
		/// IHashObject, so the two are not interchangeable.
		/// </summary>
		public void GetEmployeeInfo(System.String etypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetEmployeeInfo";
			string[] keys = new string[] { "etypeid" };
			object[] values = new object[] { etypeid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form; the list elements are untyped and must be cast by the caller.
		/// </summary>
		public System.Collections.IList GetEmployeeInfo(System.String etypeid)
		{
			string methodName = "GetEmployeeInfo";
			string[] keys = new string[] { "etypeid" };
			object[] values = new object[] { etypeid };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// The result type is System.Object, so the handler receives whatever Invoke produces and
		/// must test or cast it before use.
		/// </summary>
		public void GetStypeMoveBillPriceTrack(IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			string methodName = "GetStypeMoveBillPriceTrack";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			Invoke<System.Object>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Returns object. A direct cast at the call site throws InvalidCastException if the
		/// runtime type differs, so a pattern check such as `as` or `is` is the way to handle mixed
		/// results.
		/// </summary>
		public System.Object GetStypeMoveBillPriceTrack(IHashObject param)
		{
			string methodName = "GetStypeMoveBillPriceTrack";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			return Invoke<System.Object>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// vipcardno is sent as a plain string under "vipcardno". Leading zeros or spaces are kept
		/// as typed, because no parsing happens on this side.
		/// </summary>
		public void ReadVipCardInfo(System.String vipcardno,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "ReadVipCardInfo";
			string[] keys = new string[] { "vipcardno" };
			object[] values = new object[] { vipcardno };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the IHashObject result comes straight from Invoke.
		/// </summary>
		public Carpa.Collections.IHashObject ReadVipCardInfo(System.String vipcardno)
		{
			string methodName = "ReadVipCardInfo";
			string[] keys = new string[] { "vipcardno" };
			object[] values = new object[] { vipcardno };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same request shape as GetEmployeeInfo (one "etypeid" string), but the remote name and
		/// the result type (IHashObject instead of IList) differ.
		/// </summary>
		public void QueryEmployeeInfo(System.String etypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "QueryEmployeeInfo";
			string[] keys = new string[] { "etypeid" };
			object[] values = new object[] { etypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of QueryEmployeeInfo, using the identical key and name string.
		/// </summary>
		public Carpa.Collections.IHashObject QueryEmployeeInfo(System.String etypeid)
		{
			string methodName = "QueryEmployeeInfo";
			string[] keys = new string[] { "etypeid" };
			object[] values = new object[] { etypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The data hash is nested under "data", and the remote answer is a bool delivered to
		/// onSuccess.
		/// </summary>
		public void CheckPtypeIsUseGoodsnumber(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "CheckPtypeIsUseGoodsnumber";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form returning a bool, so the result is never null.
		/// </summary>
		public System.Boolean CheckPtypeIsUseGoodsnumber(IHashObject data)
		{
			string methodName = "CheckPtypeIsUseGoodsnumber";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The key here is the generic "typeid", not "btypeid" as in the other single-id lookups.
		/// The request carries that exact key name.
		/// </summary>
		public void GetBtypeInfoById(System.String typeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetBtypeInfoById";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same "typeid" key.
		/// </summary>
		public Carpa.Collections.IHashObject GetBtypeInfoById(System.String typeid)
		{
			string methodName = "GetBtypeInfoById";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends one param hash and receives a non-generic IList of rows.
		/// </summary>
		public void QueryCombinationPtypeInfo(IHashObject param,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "QueryCombinationPtypeInfo";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; an empty result list and a null result both pass through unchanged.
		/// </summary>
		public System.Collections.IList QueryCombinationPtypeInfo(IHashObject param)
		{
			string methodName = "QueryCombinationPtypeInfo";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Mixes an Int32 id with a string id. The int is boxed and the string is stored as is,
		/// with "allotapplybillid" first and "stypeid" second.
		/// </summary>
		public void LoadAllotApplyBill(System.Int32 allotapplybillid, System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "LoadAllotApplyBill";
			string[] keys = new string[] { "allotapplybillid", "stypeid" };
			object[] values = new object[] { allotapplybillid, stypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the two arrays must list the names and values in the same order.
		/// </summary>
		public Carpa.Collections.IHashObject LoadAllotApplyBill(System.Int32 allotapplybillid, System.String stypeid)
		{
			string methodName = "LoadAllotApplyBill";
			string[] keys = new string[] { "allotapplybillid", "stypeid" };
			object[] values = new object[] { allotapplybillid, stypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// billnumberid is an Int32 here, unlike the string ids used by GetSaleBillGridDetails and
		/// others. A caller that holds the id as text must parse it first.
		/// </summary>
		public void LoadDeliveryBill(System.Int32 billnumberid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "LoadDeliveryBill";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin taking the same Int32 id.
		/// </summary>
		public Carpa.Collections.IHashObject LoadDeliveryBill(System.Int32 billnumberid)
		{
			string methodName = "LoadDeliveryBill";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One "ptypeid" string in, an IHashObject out. The caller reads any validity flags from
		/// the returned hash, since this proxy draws no conclusion itself.
		/// </summary>
		public void CheckCombinationPtypeValid(System.String ptypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "CheckCombinationPtypeValid";
			string[] keys = new string[] { "ptypeid" };
			object[] values = new object[] { ptypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the returned hash is passed back without inspection.
		/// </summary>
		public Carpa.Collections.IHashObject CheckCombinationPtypeValid(System.String ptypeid)
		{
			string methodName = "CheckCombinationPtypeValid";
			string[] keys = new string[] { "ptypeid" };
			object[] values = new object[] { ptypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// payType is an Int32 written in camel case as the key "payType". GetDefaultPayInfo and
		/// GetPayInfoVisible use the lowercase "paytype", so each method's key must stay as
		/// written.
		/// </summary>
		public void GetPayInfo(System.Int32 payType,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetPayInfo";
			string[] keys = new string[] { "payType" };
			object[] values = new object[] { payType };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin using the same "payType" key.
		/// </summary>
		public Carpa.Collections.IHashObject GetPayInfo(System.Int32 payType)
		{
			string methodName = "GetPayInfo";
			string[] keys = new string[] { "payType" };
			object[] values = new object[] { payType };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends a name string under "fullName" and returns a bool. The string is matched, if at
		/// all, on the remote side, exactly as given.
		/// </summary>
		public void GetIfCurrency(System.String fullName,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "GetIfCurrency";
			string[] keys = new string[] { "fullName" };
			object[] values = new object[] { fullName };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the bool result cannot be null.
		/// </summary>
		public System.Boolean GetIfCurrency(System.String fullName)
		{
			string methodName = "GetIfCurrency";
			string[] keys = new string[] { "fullName" };
			object[] values = new object[] { fullName };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The first key is spelled "ptypid", matching this method's parameter name, and it differs
		/// from the "ptypeid" key used by other methods. Copying a key from a neighbouring method
		/// would change what the request carries.
		/// </summary>
		public void GetPtypePrice(System.String ptypid, System.String unitid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetPtypePrice";
			string[] keys = new string[] { "ptypid", "unitid" };
			object[] values = new object[] { ptypid, unitid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin that must keep the same "ptypid" spelling.
		/// </summary>
		public Carpa.Collections.IHashObject GetPtypePrice(System.String ptypid, System.String unitid)
		{
			string methodName = "GetPtypePrice";
			string[] keys = new string[] { "ptypid", "unitid" };
			object[] values = new object[] { ptypid, unitid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Two non-generic lists are sent under "paramsList" and "caculateVirtualStockList". Those
		/// key spellings are what the request carries, so they must stay as written. Both lists go
		/// out whole, and neither is copied or checked here.
		/// </summary>
		public void MultGoodsStocksQTYAndVirtualStockQty(System.Collections.IList paramsList, System.Collections.IList caculateVirtualStockList,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "MultGoodsStocksQTYAndVirtualStockQty";
			string[] keys = new string[] { "paramsList", "caculateVirtualStockList" };
			object[] values = new object[] { paramsList, caculateVirtualStockList };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the returned IList holds untyped elements.
		/// </summary>
		public System.Collections.IList MultGoodsStocksQTYAndVirtualStockQty(System.Collections.IList paramsList, System.Collections.IList caculateVirtualStockList)
		{
			string methodName = "MultGoodsStocksQTYAndVirtualStockQty";
			string[] keys = new string[] { "paramsList", "caculateVirtualStockList" };
			object[] values = new object[] { paramsList, caculateVirtualStockList };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends an Int32 "paytype" and a string "stypeid". GetPayInfo sends the same kind of value
		/// under "payType", so the two methods are not key-compatible.
		/// </summary>
		public void GetDefaultPayInfo(System.Int32 paytype, System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetDefaultPayInfo";
			string[] keys = new string[] { "paytype", "stypeid" };
			object[] values = new object[] { paytype, stypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same keys and order.
		/// </summary>
		public Carpa.Collections.IHashObject GetDefaultPayInfo(System.Int32 paytype, System.String stypeid)
		{
			string methodName = "GetDefaultPayInfo";
			string[] keys = new string[] { "paytype", "stypeid" };
			object[] values = new object[] { paytype, stypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One Int32 in, a bool out. The int is boxed inside the object array.
		/// </summary>
		public void GetPayInfoVisible(System.Int32 paytype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "GetPayInfoVisible";
			string[] keys = new string[] { "paytype" };
			object[] values = new object[] { paytype };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool by value.
		/// </summary>
		public System.Boolean GetPayInfoVisible(System.Int32 paytype)
		{
			string methodName = "GetPayInfoVisible";
			string[] keys = new string[] { "paytype" };
			object[] values = new object[] { paytype };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Takes a whole list of detail rows under "details" and returns one IHashObject.
		/// GetOnePtypeUnitInfo, by contrast, takes a single hash under "data".
		/// </summary>
		public void GetPtypeUnitInfo(System.Collections.IList details,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetPtypeUnitInfo";
			string[] keys = new string[] { "details" };
			object[] values = new object[] { details };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the result hash is returned unchanged.
		/// </summary>
		public Carpa.Collections.IHashObject GetPtypeUnitInfo(System.Collections.IList details)
		{
			string methodName = "GetPtypeUnitInfo";
			string[] keys = new string[] { "details" };
			object[] values = new object[] { details };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Single-row variant: the one data hash is nested under "data".
		/// </summary>
		public void GetOnePtypeUnitInfo(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetOnePtypeUnitInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the single-row lookup.
		/// </summary>
		public Carpa.Collections.IHashObject GetOnePtypeUnitInfo(IHashObject data)
		{
			string methodName = "GetOnePtypeUnitInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Both the C# method and the remote name start with a lowercase letter. The string, not
		/// the C# name, picks the remote method, so the string must stay "getDhCouponSum" even if
		/// the method is renamed.
		/// </summary>
		public void getDhCouponSum(System.String couponcode,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "getDhCouponSum";
			string[] keys = new string[] { "couponcode" };
			object[] values = new object[] { couponcode };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin using the same lowercase remote name.
		/// </summary>
		public Carpa.Collections.IHashObject getDhCouponSum(System.String couponcode)
		{
			string methodName = "getDhCouponSum";
			string[] keys = new string[] { "couponcode" };
			object[] values = new object[] { couponcode };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings and an Int32 are sent, in the order "billNumberIds", "ids", "billType". The
		/// two string arguments can be swapped at a call site without a compiler error.
		/// </summary>
		public void UsedCouponOldBillNotSelectedAllIds(System.String billNumberIds, System.String ids, System.Int32 billType,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "UsedCouponOldBillNotSelectedAllIds";
			string[] keys = new string[] { "billNumberIds", "ids", "billType" };
			object[] values = new object[] { billNumberIds, ids, billType };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the three arrays stay aligned by index.
		/// </summary>
		public Carpa.Collections.IHashObject UsedCouponOldBillNotSelectedAllIds(System.String billNumberIds, System.String ids, System.Int32 billType)
		{
			string methodName = "UsedCouponOldBillNotSelectedAllIds";
			string[] keys = new string[] { "billNumberIds", "ids", "billType" };
			object[] values = new object[] { billNumberIds, ids, billType };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// lanvatoStr is sent as one string, and the result is a non-generic IList.
		/// </summary>
		public void GetNewMultBrandTotal(System.String lanvatoStr,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetNewMultBrandTotal";
			string[] keys = new string[] { "lanvatoStr" };
			object[] values = new object[] { lanvatoStr };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same single key.
		/// </summary>
		public System.Collections.IList GetNewMultBrandTotal(System.String lanvatoStr)
		{
			string methodName = "GetNewMultBrandTotal";
			string[] keys = new string[] { "lanvatoStr" };
			object[] values = new object[] { lanvatoStr };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Both ids are Int32 and boxed. "billNumberId" comes first and "billtype" second; swapping
		/// two ints at the call site compiles silently.
		/// </summary>
		public void GetStypeInInfo(System.Int32 billNumberId, System.Int32 billtype,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetStypeInInfo";
			string[] keys = new string[] { "billNumberId", "billtype" };
			object[] values = new object[] { billNumberId, billtype };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same key order.
		/// </summary>
		public Carpa.Collections.IHashObject GetStypeInInfo(System.Int32 billNumberId, System.Int32 billtype)
		{
			string methodName = "GetStypeInInfo";
			string[] keys = new string[] { "billNumberId", "billtype" };
			object[] values = new object[] { billNumberId, billtype };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// The result type is BillState from CarpaServer.Common.Proxy, not an IHashObject. Only
		/// this callback form exists in this class, so callers get the state only through
		/// onSuccess.
		/// </summary>
		public void GetBillState(System.String billnumberid,System.Int32 billtype,Carpa.Net.WebServiceSucceedEventHandler<CarpaServer.Common.Proxy.BillState> onSuccess)
		{
			string methodName = "GetBillState";
			string[] keys = new string[] { "billnumberid", "billtype" };
			object[] values = new object[] { billnumberid, billtype };
			Invoke<CarpaServer.Common.Proxy.BillState>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Only a callback form exists here. The data hash is nested under "data", and the result
		/// is an IHashObject.
		/// </summary>
		public void GetLastOrNextBillInfo(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetLastOrNextBillInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only. The string bill id goes under "billnumberid", and detail rows come back
		/// as a non-generic IList.
		/// </summary>
		public void GetSaleBillGridDetails(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetSaleBillGridDetails";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Same request shape as GetSaleBillGridDetails but a different remote name. The two differ
		/// only in the name string handed to Invoke.
		/// </summary>
		public void GetInnerStockTranGridDetails(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetInnerStockTranGridDetails";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// The result is an Int32 flag, delivered to onSuccess as a value type.
		/// </summary>
		public void GetLanvatoForceFlag(System.String btypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "GetLanvatoForceFlag";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning the Int32 by value.
		/// </summary>
		public System.Int32 GetLanvatoForceFlag(System.String btypeid)
		{
			string methodName = "GetLanvatoForceFlag";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			return Invoke<System.Int32>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The queryParam hash is nested under "queryParam", and rows return as an IList.
		/// </summary>
		public void GetLanvatoMultData(IHashObject queryParam,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetLanvatoMultData";
			string[] keys = new string[] { "queryParam" };
			object[] values = new object[] { queryParam };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the caller casts each list element.
		/// </summary>
		public System.Collections.IList GetLanvatoMultData(IHashObject queryParam)
		{
			string methodName = "GetLanvatoMultData";
			string[] keys = new string[] { "queryParam" };
			object[] values = new object[] { queryParam };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Nine strings are sent, dates included. Each value goes out exactly as given, so any date
		/// format is fixed by the caller. The remote method returns nothing, so the non-generic
		/// Invoke and handler are used, and only this callback form exists. The nine keys and nine
		/// values must stay in matching order.
		/// </summary>
		public void writeOpLog(System.String efullname, System.String billnumberid, System.String clientdate, System.String serverdate, System.String billguid, System.String changedate, System.String billcode, System.String billtype, System.String nflag,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "writeOpLog";
			string[] keys = new string[] { "efullname", "billnumberid", "clientdate", "serverdate", "billguid", "changedate", "billcode", "billtype", "nflag" };
			object[] values = new object[] { efullname, billnumberid, clientdate, serverdate, billguid, changedate, billcode, billtype, nflag };
			Invoke( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Two strings in, a bool out. Both the "stypeid" and "billtype" values are strings, so
		/// their order at the call site is unchecked.
		/// </summary>
		public void IsCheckGoodsNumber(System.String stypeid, System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IsCheckGoodsNumber";
			string[] keys = new string[] { "stypeid", "billtype" };
			object[] values = new object[] { stypeid, billtype };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean IsCheckGoodsNumber(System.String stypeid, System.String billtype)
		{
			string methodName = "IsCheckGoodsNumber";
			string[] keys = new string[] { "stypeid", "billtype" };
			object[] values = new object[] { stypeid, billtype };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One bill id string in, a bool out. CheckQuoteifBargainOn sends the same single key to a
		/// different remote name.
		/// </summary>
		public void CheckAskifBargainOn(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "CheckAskifBargainOn";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Boolean CheckAskifBargainOn(System.String billnumberid)
		{
			string methodName = "CheckAskifBargainOn";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same request shape as CheckAskifBargainOn. Only the remote name string differs.
		/// </summary>
		public void CheckQuoteifBargainOn(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "CheckQuoteifBargainOn";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; it must keep the same name string as its callback overload.
		/// </summary>
		public System.Boolean CheckQuoteifBargainOn(System.String billnumberid)
		{
			string methodName = "CheckQuoteifBargainOn";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends a string "usercode" and an Int32 "flag", and expects an Int32 back.
		/// </summary>
		public void GetAcItemNid(System.String usercode, System.Int32 flag,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "GetAcItemNid";
			string[] keys = new string[] { "usercode", "flag" };
			object[] values = new object[] { usercode, flag };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the Int32 result cannot be null.
		/// </summary>
		public System.Int32 GetAcItemNid(System.String usercode, System.Int32 flag)
		{
			string methodName = "GetAcItemNid";
			string[] keys = new string[] { "usercode", "flag" };
			object[] values = new object[] { usercode, flag };
			return Invoke<System.Int32>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A list of detail rows and the bill hash are sent side by side under "details" and
		/// "bill". The result is an IList.
		/// </summary>
		public void GetCostByRetailBackBill(System.Collections.IList details, IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetCostByRetailBackBill";
			string[] keys = new string[] { "details", "bill" };
			object[] values = new object[] { details, bill };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; both arguments are passed on without copying or checks.
		/// </summary>
		public System.Collections.IList GetCostByRetailBackBill(System.Collections.IList details, IHashObject bill)
		{
			string methodName = "GetCostByRetailBackBill";
			string[] keys = new string[] { "details", "bill" };
			object[] values = new object[] { details, bill };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// The remote method returns nothing, so the non-generic Invoke is used. The bill hash goes
		/// under "hashbill".
		/// </summary>
		public void ToSendSMS(IHashObject hashbill,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "ToSendSMS";
			string[] keys = new string[] { "hashbill" };
			object[] values = new object[] { hashbill };
			Invoke( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form with no result. It returns when Invoke returns.
		/// </summary>
		public void ToSendSMS(IHashObject hashbill)
		{
			string methodName = "ToSendSMS";
			string[] keys = new string[] { "hashbill" };
			object[] values = new object[] { hashbill };
			Invoke( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A single row hash and the bill hash are sent under "data" and "bill". This is the
		/// one-row counterpart of GetCostByRetailBackBill, which sends a list.
		/// </summary>
		public void GetItemCostByRetailBackBill(IHashObject data, IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetItemCostByRetailBackBill";
			string[] keys = new string[] { "data", "bill" };
			object[] values = new object[] { data, bill };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning an IHashObject.
		/// </summary>
		public Carpa.Collections.IHashObject GetItemCostByRetailBackBill(IHashObject data, IHashObject bill)
		{
			string methodName = "GetItemCostByRetailBackBill";
			string[] keys = new string[] { "data", "bill" };
			object[] values = new object[] { data, bill };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only in this class. GridKtypeChangeQueryAccountQty takes the same "row" and
		/// "ktypeid" shape and also has a blocking form.
		/// </summary>
		public void GridKtypeChangeQueryCargoSpace(IHashObject row, System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GridKtypeChangeQueryCargoSpace";
			string[] keys = new string[] { "row", "ktypeid" };
			object[] values = new object[] { row, ktypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Sends "billNumberId" and "billCode" and returns a bool. GetAudit sends the same two keys
		/// but expects an Int32, so the two results are not interchangeable.
		/// </summary>
		public void IsAudit(System.String billNumberId, System.String billCode,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IsAudit";
			string[] keys = new string[] { "billNumberId", "billCode" };
			object[] values = new object[] { billNumberId, billCode };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean IsAudit(System.String billNumberId, System.String billCode)
		{
			string methodName = "IsAudit";
			string[] keys = new string[] { "billNumberId", "billCode" };
			object[] values = new object[] { billNumberId, billCode };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Four strings are sent in the order "billnumberId", "billType", "billCode", "stypeId".
		/// None is typed differently, so argument order at call sites is the only guard.
		/// </summary>
		public void IsShowPreSettle(System.String billnumberId, System.String billType, System.String billCode, System.String stypeId,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IsShowPreSettle";
			string[] keys = new string[] { "billnumberId", "billType", "billCode", "stypeId" };
			object[] values = new object[] { billnumberId, billType, billCode, stypeId };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; its four keys must stay identical to the callback overload's.
		/// </summary>
		public System.Boolean IsShowPreSettle(System.String billnumberId, System.String billType, System.String billCode, System.String stypeId)
		{
			string methodName = "IsShowPreSettle";
			string[] keys = new string[] { "billnumberId", "billType", "billCode", "stypeId" };
			object[] values = new object[] { billnumberId, billType, billCode, stypeId };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One bill id string in, a bool out.
		/// </summary>
		public void IsShowShgc(System.String billNumberId,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IsShowShgc";
			string[] keys = new string[] { "billNumberId" };
			object[] values = new object[] { billNumberId };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Boolean IsShowShgc(System.String billNumberId)
		{
			string methodName = "IsShowShgc";
			string[] keys = new string[] { "billNumberId" };
			object[] values = new object[] { billNumberId };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same keys as IsAudit, but the Int32 result can carry more than two states. How the
		/// values map is decided remotely.
		/// </summary>
		public void GetAudit(System.String billNumberId, System.String billCode,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "GetAudit";
			string[] keys = new string[] { "billNumberId", "billCode" };
			object[] values = new object[] { billNumberId, billCode };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning an Int32 by value.
		/// </summary>
		public System.Int32 GetAudit(System.String billNumberId, System.String billCode)
		{
			string methodName = "GetAudit";
			string[] keys = new string[] { "billNumberId", "billCode" };
			object[] values = new object[] { billNumberId, billCode };
			return Invoke<System.Int32>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// The result is typed System.Object, so the handler must check the runtime type before
		/// use.
		/// </summary>
		public void GetVirtrualStockQty(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<System.Object> onSuccess)
		{
			string methodName = "GetVirtrualStockQty";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<System.Object>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Returns object; callers cast, and a mismatched direct cast throws InvalidCastException.
		/// </summary>
		public System.Object GetVirtrualStockQty(IHashObject data)
		{
			string methodName = "GetVirtrualStockQty";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<System.Object>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Callback-only. A list of items and one "stypeid" string are sent, and an IList comes
		/// back.
		/// </summary>
		public void GetPtypesReferprice(System.Collections.IList ptypes, System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetPtypesReferprice";
			string[] keys = new string[] { "ptypes", "stypeid" };
			object[] values = new object[] { ptypes, stypeid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only list variant related by name to GetVirtrualStockQty. It sends a details
		/// list plus a param hash instead of a single data hash.
		/// </summary>
		public void GetVirtrualStockQtyLst(System.Collections.IList details, IHashObject param,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetVirtrualStockQtyLst";
			string[] keys = new string[] { "details", "param" };
			object[] values = new object[] { details, param };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// One string in, an IList out. GetDenominatedByBtype goes the other way, taking "btypeid".
		/// </summary>
		public void GetBtypeByDenominated(System.String denominatedid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetBtypeByDenominated";
			string[] keys = new string[] { "denominatedid" };
			object[] values = new object[] { denominatedid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList GetBtypeByDenominated(System.String denominatedid)
		{
			string methodName = "GetBtypeByDenominated";
			string[] keys = new string[] { "denominatedid" };
			object[] values = new object[] { denominatedid };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. It takes "btypeid" and returns a single IHashObject.
		/// </summary>
		public void GetDenominatedByBtype(System.String btypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetDenominatedByBtype";
			string[] keys = new string[] { "btypeid" };
			object[] values = new object[] { btypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// A string bill type in, a bool out.
		/// </summary>
		public void GetVirtualStockLimit(System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "GetVirtualStockLimit";
			string[] keys = new string[] { "billtype" };
			object[] values = new object[] { billtype };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean GetVirtualStockLimit(System.String billtype)
		{
			string methodName = "GetVirtualStockLimit";
			string[] keys = new string[] { "billtype" };
			object[] values = new object[] { billtype };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A row hash and a "ktypeid" string are sent, and an IHashObject comes back. The row is
		/// nested whole rather than flattened.
		/// </summary>
		public void GridKtypeChangeQueryAccountQty(IHashObject row, System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GridKtypeChangeQueryAccountQty";
			string[] keys = new string[] { "row", "ktypeid" };
			object[] values = new object[] { row, ktypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same two keys.
		/// </summary>
		public Carpa.Collections.IHashObject GridKtypeChangeQueryAccountQty(IHashObject row, System.String ktypeid)
		{
			string methodName = "GridKtypeChangeQueryAccountQty";
			string[] keys = new string[] { "row", "ktypeid" };
			object[] values = new object[] { row, ktypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Two string ids in, a decimal out, delivered to onSuccess already typed.
		/// </summary>
		public void GridPtypeChangeQueryAccountQty(System.String ptypeid, System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Decimal> onSuccess)
		{
			string methodName = "GridPtypeChangeQueryAccountQty";
			string[] keys = new string[] { "ptypeid", "ktypeid" };
			object[] values = new object[] { ptypeid, ktypeid };
			Invoke<System.Decimal>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the decimal is returned by value.
		/// </summary>
		public System.Decimal GridPtypeChangeQueryAccountQty(System.String ptypeid, System.String ktypeid)
		{
			string methodName = "GridPtypeChangeQueryAccountQty";
			string[] keys = new string[] { "ptypeid", "ktypeid" };
			object[] values = new object[] { ptypeid, ktypeid };
			return Invoke<System.Decimal>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The whole billList is sent as one list under "billList". The result list is untyped.
		/// </summary>
		public void GridPtypeChangeQueryAccountQtyIfUseMulKtype(System.Collections.IList billList,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GridPtypeChangeQueryAccountQtyIfUseMulKtype";
			string[] keys = new string[] { "billList" };
			object[] values = new object[] { billList };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the list query.
		/// </summary>
		public System.Collections.IList GridPtypeChangeQueryAccountQtyIfUseMulKtype(System.Collections.IList billList)
		{
			string methodName = "GridPtypeChangeQueryAccountQtyIfUseMulKtype";
			string[] keys = new string[] { "billList" };
			object[] values = new object[] { billList };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Five arguments go out: a data hash, two strings and two bools. Both bools are boxed. The
		/// two bool parameters sit next to each other, so swapping them at a call site compiles and
		/// silently changes the request.
		/// </summary>
		public void GetAcctountCount(IHashObject data, System.String ktypeid, System.String billtype, System.Boolean iscontaincargoid, System.Boolean iscontainoutcargoid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetAcctountCount";
			string[] keys = new string[] { "data", "ktypeid", "billtype", "iscontaincargoid", "iscontainoutcargoid" };
			object[] values = new object[] { data, ktypeid, billtype, iscontaincargoid, iscontainoutcargoid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; all five keys must stay aligned with their values.
		/// </summary>
		public Carpa.Collections.IHashObject GetAcctountCount(IHashObject data, System.String ktypeid, System.String billtype, System.Boolean iscontaincargoid, System.Boolean iscontainoutcargoid)
		{
			string methodName = "GetAcctountCount";
			string[] keys = new string[] { "data", "ktypeid", "billtype", "iscontaincargoid", "iscontainoutcargoid" };
			object[] values = new object[] { data, ktypeid, billtype, iscontaincargoid, iscontainoutcargoid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One "typeid" string in, a bool out.
		/// </summary>
		public void TypeidIsOutAccount(System.String typeid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "TypeidIsOutAccount";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean TypeidIsOutAccount(System.String typeid)
		{
			string methodName = "TypeidIsOutAccount";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. A "fullname" string goes in and an Int32 comes back through onSuccess.
		/// </summary>
		public void CheckValidStock(System.String fullname,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "CheckValidStock";
			string[] keys = new string[] { "fullname" };
			object[] values = new object[] { fullname };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only. The whole bill hash goes under "bill", and the result is a non-generic
		/// IList, so there is no blocking way to save through this class.
		/// </summary>
		public void Save(IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "Save";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Sends an Int32 "billtype" first and a string "billnumberid" second, and returns a bool.
		/// </summary>
		public void CheckOrderBillIsUse(System.Int32 billtype, System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "CheckOrderBillIsUse";
			string[] keys = new string[] { "billtype", "billnumberid" };
			object[] values = new object[] { billtype, billnumberid };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same key order.
		/// </summary>
		public System.Boolean CheckOrderBillIsUse(System.Int32 billtype, System.String billnumberid)
		{
			string methodName = "CheckOrderBillIsUse";
			string[] keys = new string[] { "billtype", "billnumberid" };
			object[] values = new object[] { billtype, billnumberid };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// The remote method returns nothing, so the non-generic Invoke is used. One string id goes
		/// under "billnumberid".
		/// </summary>
		public void CheckWdOrder(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "CheckWdOrder";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking form with no result.
		/// </summary>
		public void CheckWdOrder(System.String billnumberid)
		{
			string methodName = "CheckWdOrder";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. The key is written "BillNumberId" with capitals, unlike the lowercase
		/// forms elsewhere, and must be kept exactly as written.
		/// </summary>
		public void GetBillDetail(System.String BillNumberId,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetBillDetail";
			string[] keys = new string[] { "BillNumberId" };
			object[] values = new object[] { BillNumberId };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only and result-less. A bool, then two Int32 values, are boxed in the order
		/// "ifConfirm", "billIndexType", "billNumberId". Swapping the two ints at a call site is
		/// not caught by the compiler.
		/// </summary>
		public void BillAuditing(System.Boolean ifConfirm, System.Int32 billIndexType, System.Int32 billNumberId,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "BillAuditing";
			string[] keys = new string[] { "ifConfirm", "billIndexType", "billNumberId" };
			object[] values = new object[] { ifConfirm, billIndexType, billNumberId };
			Invoke( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// One "info" hash in, an IHashObject out.
		/// </summary>
		public void GridQueryInfo(IHashObject info,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GridQueryInfo";
			string[] keys = new string[] { "info" };
			object[] values = new object[] { info };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GridQueryInfo(IHashObject info)
		{
			string methodName = "GridQueryInfo";
			string[] keys = new string[] { "info" };
			object[] values = new object[] { info };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Same "info" key and result type as GridQueryInfo, but a different remote name.
		/// </summary>
		public void QueryPtypeEntryCode(IHashObject info,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "QueryPtypeEntryCode";
			string[] keys = new string[] { "info" };
			object[] values = new object[] { info };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of QueryPtypeEntryCode.
		/// </summary>
		public Carpa.Collections.IHashObject QueryPtypeEntryCode(IHashObject info)
		{
			string methodName = "QueryPtypeEntryCode";
			string[] keys = new string[] { "info" };
			object[] values = new object[] { info };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. It sends the same "info" hash as QueryPtypeEntryCode but expects an IList
		/// instead of a hash.
		/// </summary>
		public void QueryPtypeEntryCodeAndPtypeExt(IHashObject info,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "QueryPtypeEntryCodeAndPtypeExt";
			string[] keys = new string[] { "info" };
			object[] values = new object[] { info };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only, with an "info" hash in and an IList out.
		/// </summary>
		public void QueryPtypeBaseInfoByAllData(IHashObject info,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "QueryPtypeBaseInfoByAllData";
			string[] keys = new string[] { "info" };
			object[] values = new object[] { info };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// The bill hash goes under "bill" and an IHashObject comes back. The returned hash is a
		/// separate object from the argument as far as this code goes; nothing copies results into
		/// the caller's bill.
		/// </summary>
		public void Refresh(IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "Refresh";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of Refresh.
		/// </summary>
		public Carpa.Collections.IHashObject Refresh(IHashObject bill)
		{
			string methodName = "Refresh";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings go in, "dbtype" then "queryCode", and a hash comes back.
		/// </summary>
		public void BillQueryBaseInfo(System.String dbtype, System.String queryCode,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "BillQueryBaseInfo";
			string[] keys = new string[] { "dbtype", "queryCode" };
			object[] values = new object[] { dbtype, queryCode };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject BillQueryBaseInfo(System.String dbtype, System.String queryCode)
		{
			string methodName = "BillQueryBaseInfo";
			string[] keys = new string[] { "dbtype", "queryCode" };
			object[] values = new object[] { dbtype, queryCode };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Adds a third string, "isservice", to the keys BillQueryBaseInfo sends, and targets its
		/// own remote name. The flag is a string, not a bool, so the caller supplies its textual
		/// form.
		/// </summary>
		public void BillQueryBaseInfoService(System.String dbtype, System.String queryCode, System.String isservice,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "BillQueryBaseInfoService";
			string[] keys = new string[] { "dbtype", "queryCode", "isservice" };
			object[] values = new object[] { dbtype, queryCode, isservice };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same three keys.
		/// </summary>
		public Carpa.Collections.IHashObject BillQueryBaseInfoService(System.String dbtype, System.String queryCode, System.String isservice)
		{
			string methodName = "BillQueryBaseInfoService";
			string[] keys = new string[] { "dbtype", "queryCode", "isservice" };
			object[] values = new object[] { dbtype, queryCode, isservice };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One param hash in, an IHashObject out.
		/// </summary>
		public void QueryBaseInfo(IHashObject param,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "QueryBaseInfo";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject QueryBaseInfo(IHashObject param)
		{
			string methodName = "QueryBaseInfo";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends "filterStr" and "ntype", both strings, and returns a list. The filter text goes
		/// out unaltered.
		/// </summary>
		public void SearchExpOrCom(System.String filterStr, System.String ntype,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "SearchExpOrCom";
			string[] keys = new string[] { "filterStr", "ntype" };
			object[] values = new object[] { filterStr, ntype };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the search.
		/// </summary>
		public System.Collections.IList SearchExpOrCom(System.String filterStr, System.String ntype)
		{
			string methodName = "SearchExpOrCom";
			string[] keys = new string[] { "filterStr", "ntype" };
			object[] values = new object[] { filterStr, ntype };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One filter string in, a list out.
		/// </summary>
		public void SearchCarriageUnit(System.String filterStr,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "SearchCarriageUnit";
			string[] keys = new string[] { "filterStr" };
			object[] values = new object[] { filterStr };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList SearchCarriageUnit(System.String filterStr)
		{
			string methodName = "SearchCarriageUnit";
			string[] keys = new string[] { "filterStr" };
			object[] values = new object[] { filterStr };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same request shape as SearchCarriageUnit. Only the remote name differs.
		/// </summary>
		public void SearchTransport(System.String filterStr,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "SearchTransport";
			string[] keys = new string[] { "filterStr" };
			object[] values = new object[] { filterStr };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of SearchTransport.
		/// </summary>
		public System.Collections.IList SearchTransport(System.String filterStr)
		{
			string methodName = "SearchTransport";
			string[] keys = new string[] { "filterStr" };
			object[] values = new object[] { filterStr };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The bill id is an Int32 and the result an IHashObject. Note the remote name is spelled
		/// "LoadDrafAuditBill" in both overloads.
		/// </summary>
		public void LoadDrafAuditBill(System.Int32 billnumberId,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "LoadDrafAuditBill";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; it must keep the same name spelling as its callback overload.
		/// </summary>
		public Carpa.Collections.IHashObject LoadDrafAuditBill(System.Int32 billnumberId)
		{
			string methodName = "LoadDrafAuditBill";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One string id in, a bool out. JSCanBeRedWord adds an Int32 bill type under a different
		/// remote name.
		/// </summary>
		public void CanBeRedWord(System.String billnumberid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "CanBeRedWord";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Boolean CanBeRedWord(System.String billnumberid)
		{
			string methodName = "CanBeRedWord";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. An Int32 and a string go in, and a bool comes back. The key is spelled
		/// "contrlName".
		/// </summary>
		public void IfReGetBillCode(System.Int32 billtype, System.String contrlName,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IfReGetBillCode";
			string[] keys = new string[] { "billtype", "contrlName" };
			object[] values = new object[] { billtype, contrlName };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only. The whole bill hash is sent, and an IHashObject comes back.
		/// </summary>
		public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "ChangeEtypeKtypeGetNewBillCode";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Same request shape as ChangeEtypeKtypeGetNewBillCode and GetNewBillCode, with only the
		/// remote name differing.
		/// </summary>
		public void ChangeBillDateGetNewBillCode(IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "ChangeBillDateGetNewBillCode";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Sends a string id and an Int32 "billtype" and returns a bool, extending the request
		/// CanBeRedWord sends.
		/// </summary>
		public void JSCanBeRedWord(System.String billnumberid, System.Int32 billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "JSCanBeRedWord";
			string[] keys = new string[] { "billnumberid", "billtype" };
			object[] values = new object[] { billnumberid, billtype };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Boolean JSCanBeRedWord(System.String billnumberid, System.Int32 billtype)
		{
			string methodName = "JSCanBeRedWord";
			string[] keys = new string[] { "billnumberid", "billtype" };
			object[] values = new object[] { billnumberid, billtype };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The bill hash goes under "bill" and a hash comes back. This one has both forms, unlike
		/// the other two bill-code calls above.
		/// </summary>
		public void GetNewBillCode(IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetNewBillCode";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of GetNewBillCode.
		/// </summary>
		public Carpa.Collections.IHashObject GetNewBillCode(IHashObject bill)
		{
			string methodName = "GetNewBillCode";
			string[] keys = new string[] { "bill" };
			object[] values = new object[] { bill };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A string id and a details list go out together, and a list comes back.
		/// </summary>
		public void GetCustomerCode(System.String btypeid, System.Collections.IList details,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetCustomerCode";
			string[] keys = new string[] { "btypeid", "details" };
			object[] values = new object[] { btypeid, details };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList GetCustomerCode(System.String btypeid, System.Collections.IList details)
		{
			string methodName = "GetCustomerCode";
			string[] keys = new string[] { "btypeid", "details" };
			object[] values = new object[] { btypeid, details };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One bar-code string in, a hash out. The code is sent exactly as scanned or typed.
		/// </summary>
		public void GetUnitBarCodeInfo(System.String unitBarCode,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetUnitBarCodeInfo";
			string[] keys = new string[] { "unitBarCode" };
			object[] values = new object[] { unitBarCode };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetUnitBarCodeInfo(System.String unitBarCode)
		{
			string methodName = "GetUnitBarCodeInfo";
			string[] keys = new string[] { "unitBarCode" };
			object[] values = new object[] { unitBarCode };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings, "btypeId" and "stypeId", are sent in camel case, unlike the lowercase
		/// "btypeid" keys elsewhere in this class.
		/// </summary>
		public void GetBtypePrintInfo(System.String btypeId, System.String stypeId,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetBtypePrintInfo";
			string[] keys = new string[] { "btypeId", "stypeId" };
			object[] values = new object[] { btypeId, stypeId };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same camel-case keys.
		/// </summary>
		public Carpa.Collections.IHashObject GetBtypePrintInfo(System.String btypeId, System.String stypeId)
		{
			string methodName = "GetBtypePrintInfo";
			string[] keys = new string[] { "btypeId", "stypeId" };
			object[] values = new object[] { btypeId, stypeId };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A selected-row hash and a card code string go out, and a hash comes back.
		/// </summary>
		public void QueryPtypeVipDiscountPriceByCardNo(IHashObject selectedData, System.String vipcardcode,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "QueryPtypeVipDiscountPriceByCardNo";
			string[] keys = new string[] { "selectedData", "vipcardcode" };
			object[] values = new object[] { selectedData, vipcardcode };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject QueryPtypeVipDiscountPriceByCardNo(IHashObject selectedData, System.String vipcardcode)
		{
			string methodName = "QueryPtypeVipDiscountPriceByCardNo";
			string[] keys = new string[] { "selectedData", "vipcardcode" };
			object[] values = new object[] { selectedData, vipcardcode };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. A list, a string and a decimal are sent; the decimal is boxed under the
		/// capitalised key "CardTypeDiscount".
		/// </summary>
		public void QueryPtypeVipDiscountPrice(System.Collections.IList bill, System.String vipCountType, System.Decimal CardTypeDiscount,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "QueryPtypeVipDiscountPrice";
			string[] keys = new string[] { "bill", "vipCountType", "CardTypeDiscount" };
			object[] values = new object[] { bill, vipCountType, CardTypeDiscount };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only. A list goes under "bill" and a hash under the capitalised key "VipInfo".
		/// Here "bill" holds a list, although elsewhere in this class the same key holds a hash.
		/// </summary>
		public void QueryRITypeVipDiscountPrice(System.Collections.IList bill, Carpa.Collections.IHashObject VipInfo,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "QueryRITypeVipDiscountPrice";
			string[] keys = new string[] { "bill", "VipInfo" };
			object[] values = new object[] { bill, VipInfo };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Two strings in, a decimal out.
		/// </summary>
		public void GetMinDiscountByEmployee(System.String etypeid, System.String type,Carpa.Net.WebServiceSucceedEventHandler<System.Decimal> onSuccess)
		{
			string methodName = "GetMinDiscountByEmployee";
			string[] keys = new string[] { "etypeid", "type" };
			object[] values = new object[] { etypeid, type };
			Invoke<System.Decimal>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning the decimal by value.
		/// </summary>
		public System.Decimal GetMinDiscountByEmployee(System.String etypeid, System.String type)
		{
			string methodName = "GetMinDiscountByEmployee";
			string[] keys = new string[] { "etypeid", "type" };
			object[] values = new object[] { etypeid, type };
			return Invoke<System.Decimal>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends a detail list, a "ktypeid" string and a capitalised "InOrOutStock" string. The
		/// third value is text, so any flag it encodes is spelled out by the caller.
		/// </summary>
		public void KtypeChangeQueryCargoSpace(System.Collections.IList detail, System.String ktypeid, System.String InOrOutStock,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "KtypeChangeQueryCargoSpace";
			string[] keys = new string[] { "detail", "ktypeid", "InOrOutStock" };
			object[] values = new object[] { detail, ktypeid, InOrOutStock };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin with the same three keys.
		/// </summary>
		public System.Collections.IList KtypeChangeQueryCargoSpace(System.Collections.IList detail, System.String ktypeid, System.String InOrOutStock)
		{
			string methodName = "KtypeChangeQueryCargoSpace";
			string[] keys = new string[] { "detail", "ktypeid", "InOrOutStock" };
			object[] values = new object[] { detail, ktypeid, InOrOutStock };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same list-plus-"ktypeid" request as KtypeChangeQueryCargoSpace without the third key,
		/// aimed at a different remote name.
		/// </summary>
		public void KtypeChangeQueryAccountQty(System.Collections.IList detail, System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "KtypeChangeQueryAccountQty";
			string[] keys = new string[] { "detail", "ktypeid" };
			object[] values = new object[] { detail, ktypeid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList KtypeChangeQueryAccountQty(System.Collections.IList detail, System.String ktypeid)
		{
			string methodName = "KtypeChangeQueryAccountQty";
			string[] keys = new string[] { "detail", "ktypeid" };
			object[] values = new object[] { detail, ktypeid };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Callback-only. One Int32 goes under "reInt" and an IList comes back.
		/// </summary>
		public void GetSaveErrorPtypeList(System.Int32 reInt,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetSaveErrorPtypeList";
			string[] keys = new string[] { "reInt" };
			object[] values = new object[] { reInt };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Two strings in, a bool out.
		/// </summary>
		public void IfStypeCanModify(System.String billnumberid, System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IfStypeCanModify";
			string[] keys = new string[] { "billnumberid", "billtype" };
			object[] values = new object[] { billnumberid, billtype };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Boolean IfStypeCanModify(System.String billnumberid, System.String billtype)
		{
			string methodName = "IfStypeCanModify";
			string[] keys = new string[] { "billnumberid", "billtype" };
			object[] values = new object[] { billnumberid, billtype };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. A string id and an Int32 "billType" go in, and a list comes back.
		/// </summary>
		public void GetMultAtype(System.String billnumberid, System.Int32 billType,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetMultAtype";
			string[] keys = new string[] { "billnumberid", "billType" };
			object[] values = new object[] { billnumberid, billType };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only, with the same request shape as GetMultAtype; only the remote name
		/// differs.
		/// </summary>
		public void GetMultBrand(System.String billnumberid, System.Int32 billType,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetMultBrand";
			string[] keys = new string[] { "billnumberid", "billType" };
			object[] values = new object[] { billnumberid, billType };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Callback-only. The Int32 id goes under "billnumberId", and the loaded bill comes back as
		/// an IHashObject through onSuccess.
		/// </summary>
		public void LoadBill(System.Int32 billnumberId,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "LoadBill";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// One Int32 id in, a hash out.
		/// </summary>
		public void CheckBillIsHaveVoucher(System.Int32 billnumberId,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "CheckBillIsHaveVoucher";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject CheckBillIsHaveVoucher(System.Int32 billnumberId)
		{
			string methodName = "CheckBillIsHaveVoucher";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings, "dtypeid" and "userid", go in, and a bool comes back.
		/// </summary>
		public void IsDtypeDisableAndEtypeOper(System.String dtypeid, System.String userid,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "IsDtypeDisableAndEtypeOper";
			string[] keys = new string[] { "dtypeid", "userid" };
			object[] values = new object[] { dtypeid, userid };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean IsDtypeDisableAndEtypeOper(System.String dtypeid, System.String userid)
		{
			string methodName = "IsDtypeDisableAndEtypeOper";
			string[] keys = new string[] { "dtypeid", "userid" };
			object[] values = new object[] { dtypeid, userid };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Three strings go in, in the order "userid", "billType", "stypeid", and a list comes
		/// back.
		/// </summary>
		public void ShowImportInfoGiveBill(System.String userid, System.String billType, System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ShowImportInfoGiveBill";
			string[] keys = new string[] { "userid", "billType", "stypeid" };
			object[] values = new object[] { userid, billType, stypeid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList ShowImportInfoGiveBill(System.String userid, System.String billType, System.String stypeid)
		{
			string methodName = "ShowImportInfoGiveBill";
			string[] keys = new string[] { "userid", "billType", "stypeid" };
			object[] values = new object[] { userid, billType, stypeid };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends the first two of the three keys ShowImportInfoGiveBill sends, to its own remote
		/// name.
		/// </summary>
		public void ShowImportInfo(System.String userid, System.String billType,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ShowImportInfo";
			string[] keys = new string[] { "userid", "billType" };
			object[] values = new object[] { userid, billType };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of ShowImportInfo.
		/// </summary>
		public System.Collections.IList ShowImportInfo(System.String userid, System.String billType)
		{
			string methodName = "ShowImportInfo";
			string[] keys = new string[] { "userid", "billType" };
			object[] values = new object[] { userid, billType };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Six strings are sent; this callback form gives none of them a default value, so callers
		/// supply all six.
		/// </summary>
		public void ShowImportInfoByPrices(System.String userid, System.String billType, System.String stypeid, System.String priceKey, System.String ktypeid, System.String btypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ShowImportInfoByPrices";
			string[] keys = new string[] { "userid", "billType", "stypeid", "priceKey", "ktypeid", "btypeid" };
			object[] values = new object[] { userid, billType, stypeid, priceKey, ktypeid, btypeid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// ktypeid and btypeid default to empty strings, so a caller that omits them still sends
		/// both keys, each with "" as its value.
		/// </summary>
		public System.Collections.IList ShowImportInfoByPrices(System.String userid, System.String billType, System.String stypeid, System.String priceKey, System.String ktypeid = "", System.String btypeid = "")
		{
			string methodName = "ShowImportInfoByPrices";
			string[] keys = new string[] { "userid", "billType", "stypeid", "priceKey", "ktypeid", "btypeid" };
			object[] values = new object[] { userid, billType, stypeid, priceKey, ktypeid, btypeid };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// The whole param hash is nested under "param", in place of the six separate strings of
		/// ShowImportInfoByPrices.
		/// </summary>
		public void ShowImportInfoByPricesAndTrack(IHashObject param,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ShowImportInfoByPricesAndTrack";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList ShowImportInfoByPricesAndTrack(IHashObject param)
		{
			string methodName = "ShowImportInfoByPricesAndTrack";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A queryParams hash goes in and a hash comes back. GetPtypesPriceInfo sends the same key
		/// to a different remote name.
		/// </summary>
		public void GetSinglePtypePriceInfo(IHashObject queryParams,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetSinglePtypePriceInfo";
			string[] keys = new string[] { "queryParams" };
			object[] values = new object[] { queryParams };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetSinglePtypePriceInfo(IHashObject queryParams)
		{
			string methodName = "GetSinglePtypePriceInfo";
			string[] keys = new string[] { "queryParams" };
			object[] values = new object[] { queryParams };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same request shape as GetSinglePtypePriceInfo; only the remote name string differs.
		/// </summary>
		public void GetPtypesPriceInfo(IHashObject queryParams,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetPtypesPriceInfo";
			string[] keys = new string[] { "queryParams" };
			object[] values = new object[] { queryParams };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of GetPtypesPriceInfo.
		/// </summary>
		public Carpa.Collections.IHashObject GetPtypesPriceInfo(IHashObject queryParams)
		{
			string methodName = "GetPtypesPriceInfo";
			string[] keys = new string[] { "queryParams" };
			object[] values = new object[] { queryParams };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Sends the same two keys as ShowImportInfo to a different remote name.
		/// </summary>
		public void ShowImportInfoByPricesByStock(System.String userid, System.String billType,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ShowImportInfoByPricesByStock";
			string[] keys = new string[] { "userid", "billType" };
			object[] values = new object[] { userid, billType };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList ShowImportInfoByPricesByStock(System.String userid, System.String billType)
		{
			string methodName = "ShowImportInfoByPricesByStock";
			string[] keys = new string[] { "userid", "billType" };
			object[] values = new object[] { userid, billType };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings go in and an Int32 comes back; what the number counts is set remotely.
		/// </summary>
		public void DeleteImportInfo(System.String userid, System.String billtype,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "DeleteImportInfo";
			string[] keys = new string[] { "userid", "billtype" };
			object[] values = new object[] { userid, billtype };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning the Int32.
		/// </summary>
		public System.Int32 DeleteImportInfo(System.String userid, System.String billtype)
		{
			string methodName = "DeleteImportInfo";
			string[] keys = new string[] { "userid", "billtype" };
			object[] values = new object[] { userid, billtype };
			return Invoke<System.Int32>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Sends the rows to import as one list under "list", along with the user and bill type
		/// strings.
		/// </summary>
		public void ImportInfo(System.String userid, System.String billtype, System.Collections.IList list,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string methodName = "ImportInfo";
			string[] keys = new string[] { "userid", "billtype", "list" };
			object[] values = new object[] { userid, billtype, list };
			Invoke<System.Int32>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin; the list is passed by reference into the hash, not copied here.
		/// </summary>
		public System.Int32 ImportInfo(System.String userid, System.String billtype, System.Collections.IList list)
		{
			string methodName = "ImportInfo";
			string[] keys = new string[] { "userid", "billtype", "list" };
			object[] values = new object[] { userid, billtype, list };
			return Invoke<System.Int32>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Result-less and callback-only. The Int32 "addcount" is boxed, and the two ids go as
		/// strings.
		/// </summary>
		public void AddPrintCount(System.Int32 addcount, System.String billnumberid, System.String billtype,Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "AddPrintCount";
			string[] keys = new string[] { "addcount", "billnumberid", "billtype" };
			object[] values = new object[] { addcount, billnumberid, billtype };
			Invoke( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// One row hash in, a hash out. The remote name is spelled "GetSallBillCostPrice".
		/// </summary>
		public void GetSallBillCostPrice(IHashObject row,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetSallBillCostPrice";
			string[] keys = new string[] { "row" };
			object[] values = new object[] { row };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin, with the same name spelling.
		/// </summary>
		public Carpa.Collections.IHashObject GetSallBillCostPrice(IHashObject row)
		{
			string methodName = "GetSallBillCostPrice";
			string[] keys = new string[] { "row" };
			object[] values = new object[] { row };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only. A data list and a capitalised "PriceType" string go in, and a list comes
		/// back.
		/// </summary>
		public void GetPrice(System.Collections.IList data, System.String PriceType,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetPrice";
			string[] keys = new string[] { "data", "PriceType" };
			object[] values = new object[] { data, PriceType };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		
		/// <summary>
		/// Callback-only. One "cid" string goes in and a hash comes back.
		/// </summary>
		public void GetAc_CurrencyBasisType(System.String cid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetAc_CurrencyBasisType";
			string[] keys = new string[] { "cid" };
			object[] values = new object[] { cid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// One "ktypeid" string in, a list out.
		/// </summary>
		public void GetKtypeCargo(System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetKtypeCargo";
			string[] keys = new string[] { "ktypeid" };
			object[] values = new object[] { ktypeid };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public System.Collections.IList GetKtypeCargo(System.String ktypeid)
		{
			string methodName = "GetKtypeCargo";
			string[] keys = new string[] { "ktypeid" };
			object[] values = new object[] { ktypeid };
			return Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// One string id goes under "billnumberId" and a hash comes back.
		/// </summary>
		public void GetIniInfo(System.String billnumberId,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetIniInfo";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetIniInfo(System.String billnumberId)
		{
			string methodName = "GetIniInfo";
			string[] keys = new string[] { "billnumberId" };
			object[] values = new object[] { billnumberId };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// One "ktypeid" string in, a single hash out. GetKtypeCargo sends the same key but expects
		/// a list.
		/// </summary>
		public void GetRowInCargoSpace(System.String ktypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetRowInCargoSpace";
			string[] keys = new string[] { "ktypeid" };
			object[] values = new object[] { ktypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetRowInCargoSpace(System.String ktypeid)
		{
			string methodName = "GetRowInCargoSpace";
			string[] keys = new string[] { "ktypeid" };
			object[] values = new object[] { ktypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		
		/// <summary>
		/// Same key order as CheckOrderBillIsUse (an Int32 "billtype" first, then a string id), but
		/// the id key is written "billNumberId".
		/// </summary>
		public void GetBillIsAudit(System.Int32 billtype, System.String billNumberId,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "GetBillIsAudit";
			string[] keys = new string[] { "billtype", "billNumberId" };
			object[] values = new object[] { billtype, billNumberId };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean GetBillIsAudit(System.Int32 billtype, System.String billNumberId)
		{
			string methodName = "GetBillIsAudit";
			string[] keys = new string[] { "billtype", "billNumberId" };
			object[] values = new object[] { billtype, billNumberId };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One data hash in, a hash out. The stock queries below share this exact request shape and
		/// differ only in the remote name string.
		/// </summary>
		public void GetFactGoodsStockQty(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetFactGoodsStockQty";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetFactGoodsStockQty(IHashObject data)
		{
			string methodName = "GetFactGoodsStockQty";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same "data" hash request as GetFactGoodsStockQty to a different remote name.
		/// </summary>
		public void GetGoodsStocksQTY(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetGoodsStocksQTY";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetGoodsStocksQTY(IHashObject data)
		{
			string methodName = "GetGoodsStocksQTY";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same single "data" key; only the remote name differs.
		/// </summary>
		public void GetGoodsNumber(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetGoodsNumber";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetGoodsNumber(IHashObject data)
		{
			string methodName = "GetGoodsNumber";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Single-hash form of MultGoodsStocksQTYAndVirtualStockQty, which sends lists instead.
		/// </summary>
		public void GetGoodsStocksQTYAndVirtualStockQty(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetGoodsStocksQTYAndVirtualStockQty";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetGoodsStocksQTYAndVirtualStockQty(IHashObject data)
		{
			string methodName = "GetGoodsStocksQTYAndVirtualStockQty";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One "typeid" string in, a hash out.
		/// </summary>
		public void GetDefaultCargo(System.String typeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetDefaultCargo";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetDefaultCargo(System.String typeid)
		{
			string methodName = "GetDefaultCargo";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// A hash goes under "par", a key name found only here, and a hash comes back.
		/// </summary>
		public void GetPtypeDefultCargo(IHashObject par,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetPtypeDefultCargo";
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin, with the same "par" key.
		/// </summary>
		public Carpa.Collections.IHashObject GetPtypeDefultCargo(IHashObject par)
		{
			string methodName = "GetPtypeDefultCargo";
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same single "typeid" key as GetDefaultCargo to a different remote name.
		/// </summary>
		public void GetStockName(System.String typeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetStockName";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetStockName(System.String typeid)
		{
			string methodName = "GetStockName";
			string[] keys = new string[] { "typeid" };
			object[] values = new object[] { typeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Callback-only list form of GetGoodsStocksQTY: a list goes under "listData" and a list
		/// comes back.
		/// </summary>
		public void GetGoodsStocksQTYAll(System.Collections.IList listData,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetGoodsStocksQTYAll";
			string[] keys = new string[] { "listData" };
			object[] values = new object[] { listData };
			Invoke<System.Collections.IList>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// One data hash in, a hash out.
		/// </summary>
		public void GetGoodsOnlyCargo(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetGoodsOnlyCargo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetGoodsOnlyCargo(IHashObject data)
		{
			string methodName = "GetGoodsOnlyCargo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Same request shape as GetGoodsOnlyCargo; only the remote name differs.
		/// </summary>
		public void GetFactGoodsOnlyCargo(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetFactGoodsOnlyCargo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetFactGoodsOnlyCargo(IHashObject data)
		{
			string methodName = "GetFactGoodsOnlyCargo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// Two strings, "billtype" then "stypeid", go in, and a hash comes back.
		/// </summary>
		public void GetAtypeIDFullName(System.String billtype, System.String stypeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetAtypeIDFullName";
			string[] keys = new string[] { "billtype", "stypeid" };
			object[] values = new object[] { billtype, stypeid };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetAtypeIDFullName(System.String billtype, System.String stypeid)
		{
			string methodName = "GetAtypeIDFullName";
			string[] keys = new string[] { "billtype", "stypeid" };
			object[] values = new object[] { billtype, stypeid };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// One data hash in, a bool out. The remote name is spelled "CheckCostomColumnCanDelete".
		/// </summary>
		public void CheckCostomColumnCanDelete(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string methodName = "CheckCostomColumnCanDelete";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			Invoke<System.Boolean>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin returning a bool.
		/// </summary>
		public System.Boolean CheckCostomColumnCanDelete(IHashObject data)
		{
			string methodName = "CheckCostomColumnCanDelete";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return Invoke<System.Boolean>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// An obj hash goes under "obj", the same key GetVerifyStypeId and GetVourchBillId use, and
		/// a hash comes back.
		/// </summary>
		public void GetAtypeId1(IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetAtypeId1";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values),
			 onSuccess, null);
		}
		/// <summary>
		/// Blocking twin of the method above.
		/// </summary>
		public Carpa.Collections.IHashObject GetAtypeId1(IHashObject obj)
		{
			string methodName = "GetAtypeId1";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			return Invoke<Carpa.Collections.IHashObject>( methodName,
								new HashObject(keys, values));
		}
		/// <summary>
		/// (written after its caller, SaleBillAction.ImportProduceModel) the detail rows that the chosen production
		/// model gives for the stock, merged with the bill's details (qty: how many of the model).
		/// </summary>
		public void ImportFromProduceModel(string ptemptypenid, string ktypeid, string userid, bool ifOrder, System.Collections.IList details, string qty, bool ifSale, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Builds both arrays inline and calls base.Invoke with the fully qualified HashObject.
			// The seven names and seven values are paired by position, and the two bools are
			// boxed. qty is a string, so its text goes out as the caller wrote it.
			base.Invoke<System.Collections.IList>("ImportFromProduceModel", new Carpa.Collections.HashObject(new string[] { "ptemptypenid", "ktypeid", "userid", "ifOrder", "details", "qty", "ifSale" }, new object[] { ptemptypenid, ktypeid, userid, ifOrder, details, qty, ifSale }), onSuccess, null);
		}
		/// <summary>
		/// (moved here from SaleBillServiceProxy, so that the combination sale bill's service has it too)
		/// This also takes order ids as one joined string, like GetOrderBillExistsId.
		/// </summary>
		public void GetNCustomerTotal_S(string orderids, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Uses the three-argument Invoke, with no trailing null, unlike the other callback
			// overloads. orderids goes out as the single string the caller built.
			Invoke<Carpa.Collections.IHashObject>("GetNCustomerTotal_S", new HashObject(new string[]{"orderids"}, new object[]{orderids}), onSuccess);
		}

		/// <summary>
		/// Blocking twin sending the same one-key hash.
		/// </summary>
		public Carpa.Collections.IHashObject GetNCustomerTotal_S(string orderids) {
			// The IHashObject from Invoke is returned unchanged.
			return Invoke<Carpa.Collections.IHashObject>("GetNCustomerTotal_S", new HashObject(new string[]{"orderids"}, new object[]{orderids}));
		}
	}
}
