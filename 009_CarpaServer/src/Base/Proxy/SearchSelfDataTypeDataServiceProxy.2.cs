/*
 * Forwards SearchData calls to the remote SearchSelfDataTypeDataService path, packing the data
 * type id and filter into a keyed argument object. One overload delivers the resulting list
 * through a callback; the other returns the list directly to its caller.
 */
using System;
using Carpa.Data;
using Carpa.Collections;
using Carpa.Net;
 namespace CarpaServer.Base.Proxy
{
public class SearchSelfDataTypeDataServiceProxy: PageServiceProxy
{
public SearchSelfDataTypeDataServiceProxy():base("CarpaServer/CarpaServer.Base.SearchSelfDataTypeDataService.ajax"){}
public void SearchData(System.String datatypeid,System.String filter, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("SearchData",new HashObject(new string[]{"datatypeid","filter"},new object[]{datatypeid,filter}),onSuccess,null);
}
public System.Collections.IList SearchData(System.String datatypeid,System.String filter)
{
return base.Invoke<System.Collections.IList>("SearchData",new HashObject(new string[]{"datatypeid","filter"},new object[]{datatypeid,filter}));
}
}
}
