/*
 * Client proxy with three callback-only calls, each forwarding string arguments in a HashObject
 * keyed by parameter name. CheckStockCount reports an IHashObject, while GetPtypeAll and
 * GetEtypeAll each take one typeid and report an IList.
 */
namespace CarpaServer.Common.Proxy
{
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class SearchMoreInfoServiceProxy : PageServiceProxy {
	public SearchMoreInfoServiceProxy() : base("CarpaServer/CarpaServer.Common.SearchMoreInfoService.ajax") {}
	
	/// <summary>
	/// strStockList is one string, not a collection, so it is sent exactly as the caller formatted
	/// it.
	/// </summary>
	public void CheckStockCount(String strStockList, String etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
		base.Invoke("CheckStockCount", new HashObject(new String[]{"strStockList", "etypeid"}, new Object[]{strStockList, etypeid}), onSuccess, null);
	}
	
	public void GetPtypeAll(String typeid, WebServiceSucceedEventHandler<IList> onSuccess) {
		base.Invoke("GetPtypeAll", new HashObject(new String[]{"typeid"}, new Object[]{typeid}), onSuccess, null);
	}
	
	/// <summary>
	/// Same shape as GetPtypeAll, differing only in the remote name.
	/// </summary>
	public void GetEtypeAll(String typeid, WebServiceSucceedEventHandler<IList> onSuccess) {
		base.Invoke("GetEtypeAll", new HashObject(new String[]{"typeid"}, new Object[]{typeid}), onSuccess, null);
	}
}
}
