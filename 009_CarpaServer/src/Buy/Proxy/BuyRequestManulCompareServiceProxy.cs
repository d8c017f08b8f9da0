/*
 * Forwards the ManulCompare and IfNeedAutit operations to the remote BuyRequestManulCompareService
 * path, sending each argument under its own parameter name.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
 namespace CarpaServer.Buy.Proxy
{
public class BuyRequestManulCompareServiceProxy: PageServiceProxy
{
public BuyRequestManulCompareServiceProxy():base("CarpaServer/CarpaServer.Buy.BuyRequestManulCompareService.ajax"){}
/// <summary>
/// Uses the untyped Invoke and handler, so the caller learns that the call completed but gets no
/// typed result.
/// </summary>
public void ManulCompare(IHashObject data, WebServiceSucceedEventHandler onSuccess)
{
base.Invoke("ManulCompare",new HashObject(new string[]{"data"},new object[]{data}),onSuccess,null);
}
public void IfNeedAutit(System.String billindex, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("IfNeedAutit",new HashObject(new string[]{"billindex"},new object[]{billindex}),onSuccess,null);
}
/// <summary>
/// Blocking counterpart of the callback overload above; it sends the same billindex key and returns
/// the boolean directly.
/// </summary>
public System.Boolean IfNeedAutit(System.String billindex)
{
return base.Invoke<System.Boolean>("IfNeedAutit",new HashObject(new string[]{"billindex"},new object[]{billindex}));
}
}
}
