/*
 * Forwards often-used menu operations to the remote oftenUsingFuncService path. Every call is
 * callback-only and hands back a list.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
 namespace CarpaServer.Common.Proxy
{
public class oftenUsingFuncServiceProxy: PageServiceProxy
{
public oftenUsingFuncServiceProxy():base("CarpaServer/CarpaServer.Common.oftenUsingFuncService.ajax"){}
public void RemoveData(System.String menuidList, System.Int32 type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
// menuidList travels as one string, not a list, and type is boxed into the object array as an int.
base.Invoke<System.Collections.IList>("RemoveData",new HashObject(new string[]{"menuidList","type"},new object[]{menuidList,type}),onSuccess,null);
}
/// <summary>
/// Sends both _params and type. The overload below sends _params alone, so no type key is sent in
/// that case.
/// </summary>
public void Addmenu(System.Collections.IList _params, System.Int32 type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("Addmenu",new HashObject(new string[]{"_params","type"},new object[]{_params,type}),onSuccess,null);
}
/// <summary>
/// Adds the menus to the operator's often-used functions (the server's Addmenu(_params)).
/// </summary>
public void Addmenu(System.Collections.IList _params, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("Addmenu",new HashObject(new string[]{"_params"},new object[]{_params}),onSuccess,null);
}
}
}
