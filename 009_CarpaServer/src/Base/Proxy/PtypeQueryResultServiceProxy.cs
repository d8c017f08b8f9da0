/*
 * Client proxy whose methods each forward one remote call through PageServiceProxy.Invoke, packing
 * the arguments into a HashObject whose keys copy the parameter names. Some calls come in pairs,
 * one passing its result to a WebServiceSucceedEventHandler and one returning it directly. Others,
 * such as AlldiTrans, Export, Delete, Stop and Start, exist only in callback form. Calls without
 * arguments send an empty HashObject.
 */
namespace CarpaServer.Base.Proxy
{
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class PtypeQueryResultServiceProxy : PageServiceProxy {
	public PtypeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeQueryResultService.ajax") {}
	
	/// <summary>
	/// Nothing is sent, so the HashObject is empty; the Boolean result arrives in onSuccess.
	/// </summary>
	public void CheckCanSerial(WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("CheckCanSerial", new HashObject(), onSuccess, null);
	}
	
	public System.Boolean CheckCanSerial() {
		return base.Invoke<System.Boolean>("CheckCanSerial", new HashObject());
	}
	
	/// <summary>
	/// The result type is the non-generic IList, so callers cast its items themselves.
	/// </summary>
	public void GetCustomName(WebServiceSucceedEventHandler<IList> onSuccess) {
		base.Invoke("GetCustomName", new HashObject(), onSuccess, null);
	}
	
	public System.Collections.IList GetCustomName() {
		return base.Invoke<System.Collections.IList>("GetCustomName", new HashObject());
	}
	
	/// <summary>
	/// The IHashObject goes as a single value under the key hash, nested inside the outer
	/// HashObject rather than merged into it.
	/// </summary>
	public void AlldiTrans(IHashObject hash, WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("AlldiTrans", new HashObject(new String[]{"hash"}, new Object[]{hash}), onSuccess, null);
	}
	
	/// <summary>
	/// val is boxed into the object array, and the non-generic handler type carries no typed
	/// result.
	/// </summary>
	public void StopBuy(String ptypeid, int val, WebServiceSucceedEventHandler onSuccess) {
		base.Invoke("StopBuy", new HashObject(new String[]{"ptypeid", "val"}, new Object[]{ptypeid, val}), onSuccess, null);
	}
	
	public void UpdateCache(WebServiceSucceedEventHandler onSuccess) {
		base.Invoke("UpdateCache", new HashObject(), onSuccess, null);
	}
	
	/// <summary>
	/// Unlike the other direct overloads, this one uses the non-generic Invoke, so it returns
	/// nothing.
	/// </summary>
	public void UpdateCache() {
		base.Invoke("UpdateCache", new HashObject());
	}
	
	/// <summary>
	/// parms travels nested under its own key beside the two strings, and the string result goes to
	/// onSuccess.
	/// </summary>
	public void Export(String filepath, IHashObject parms, String usercode, WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke("Export", new HashObject(new String[]{"filepath", "parms", "usercode"}, new Object[]{filepath, parms, usercode}), onSuccess, null);
	}
	
	public void GetPath(String typeId, WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke("GetPath", new HashObject(new String[]{"typeId"}, new Object[]{typeId}), onSuccess, null);
	}
	
	public System.String GetPath(String typeId) {
		return base.Invoke<System.String>("GetPath", new HashObject(new String[]{"typeId"}, new Object[]{typeId}));
	}
	
	/// <summary>
	/// Delete, Stop and Start share one argument shape, an IHashObject obj plus a pagerId string,
	/// and each reports a Boolean.
	/// </summary>
	public void Delete(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("Delete", new HashObject(new String[]{"obj", "pagerId"}, new Object[]{obj, pagerId}), onSuccess, null);
	}
	
	/// <summary>
	/// Sends no arguments yet reports an IHashObject, not a Boolean like Delete does.
	/// </summary>
	public void AllDelete(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
		base.Invoke("AllDelete", new HashObject(), onSuccess, null);
	}
	
	public void Stop(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("Stop", new HashObject(new String[]{"obj", "pagerId"}, new Object[]{obj, pagerId}), onSuccess, null);
	}
	
	public void Start(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("Start", new HashObject(new String[]{"obj", "pagerId"}, new Object[]{obj, pagerId}), onSuccess, null);
	}
	
	public void IsHaveStock(String typeid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("IsHaveStock", new HashObject(new String[]{"typeid"}, new Object[]{typeid}), onSuccess, null);
	}
	
	public System.Boolean IsHaveStock(String typeid) {
		return base.Invoke<System.Boolean>("IsHaveStock", new HashObject(new String[]{"typeid"}, new Object[]{typeid}));
	}
	
	public void PtypeBatchRevise(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
		base.Invoke("PtypeBatchRevise", new HashObject(new String[]{"obj"}, new Object[]{obj}), onSuccess, null);
	}
	
	/// <summary>
	/// Both one-argument overloads send obj under the key obj.
	/// </summary>
	public IHashObject PtypeBatchRevise(IHashObject obj) {
		return base.Invoke<IHashObject>("PtypeBatchRevise", new HashObject(new String[]{"obj"}, new Object[]{obj}));
	}

	/// <summary>
	/// The batch edit that BatchRevisePtypeLineAction returns (its branch, header-or-body-first flag and data),
	/// as PtypelineServiceProxy.PtypeBatchRevise sends it.
	/// </summary>
	public void PtypeBatchRevise(string stypeid, bool ifTextFirst, IHashObject data) {
		// Uses the same remote name as the obj overloads but with different keys and the
		// non-generic Invoke, so the caller gets no result back.
		base.Invoke("PtypeBatchRevise", new HashObject(new String[]{"stypeid", "ifTextFirst", "data"}, new Object[]{stypeid, ifTextFirst, data}));
	}
}
}
