/*
 * Client proxy that extends GoodsBillServiceProxy rather than PageServiceProxy, so it carries
 * whatever calls that base adds and sends its own .ajax address up the constructor chain. Its own
 * calls each pack their arguments into a HashObject keyed by parameter name and forward them under
 * a remote method name.
 */
namespace CarpaServer.Vch.Proxy
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class SendBackBillServiceProxy : GoodsBillServiceProxy {
	public SendBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.SendBackBillService.ajax") {}
	
	public void IfValidateAccount(WebServiceSucceedEventHandler<Boolean> onSuccess) {
		base.Invoke("IfValidateAccount", new HashObject(), onSuccess, null);
	}
	
	public System.Boolean IfValidateAccount() {
		return base.Invoke<System.Boolean>("IfValidateAccount", new HashObject());
	}
	
	/// <summary>
	/// queryBillType and billType are both ints, so swapping them in the value array would still
	/// compile yet send each value under the other's key.
	/// </summary>
	public void LoadOldSendBill(String oldBillnumberid, int queryBillType, int billType, String ktypeid, String ids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
		base.Invoke("LoadOldSendBill", new HashObject(new String[]{"oldBillnumberid", "queryBillType", "billType", "ktypeid", "ids"}, new Object[]{oldBillnumberid, queryBillType, billType, ktypeid, ids}), onSuccess, null);
	}
	
	/// <summary>
	/// The key contrlName is a plain string sent as spelled, so it must keep that exact spelling.
	/// </summary>
	public void GetKtypeInfo(String typeid, int billtype, String contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
		base.Invoke("GetKtypeInfo", new HashObject(new String[]{"typeid", "billtype", "contrlName"}, new Object[]{typeid, billtype, contrlName}), onSuccess, null);
	}
	
	/// <summary>
	/// The lowercase remote name is sent as written, so changing its case changes the name
	/// requested.
	/// </summary>
	public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
		base.Invoke("getLoadedData", new HashObject(), onSuccess, null);
	}
}
}
