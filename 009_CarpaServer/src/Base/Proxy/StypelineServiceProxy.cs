/*
 * Forwards Save and Delete requests to the remote Stypeline service path given to the base class.
 * Both deliver the server's boolean only through the onSuccess callback, and there are no blocking
 * overloads.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
 namespace CarpaServer.Base.Proxy
{
public class StypelineServiceProxy: PageServiceProxy
{
public StypelineServiceProxy():base("CarpaServer/CarpaServer.Base.StypelineService.ajax"){}
public void Save(IHashObject obj, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("Save",new HashObject(new string[]{"obj"},new object[]{obj}),onSuccess,null);
}
public void Delete(IHashObject obj,System.String pagerId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("Delete",new HashObject(new string[]{"obj","pagerId"},new object[]{obj,pagerId}),onSuccess,null);
}
}
}
