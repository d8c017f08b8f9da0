/*
 * Client calls for POS records on one ajax service path. Every call takes a single posid string
 * under the key "posid" and is callback-only. Delete, DoPOSStop and DoPOSStart expect a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class PosInfoQueryResultServiceProxy : PageServiceProxy
	 {    
          public PosInfoQueryResultServiceProxy():base("CarpaServer/CarpaServer.Base.PosInfoQueryResultService.ajax")
          { }


          public void Delete(string posid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Delete",new HashObject(new string[]{"posid"},posid),onSuccess,null);
          }

          public void DoPOSStop(string posid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("DoPOSStop",new HashObject(new string[]{"posid"},posid),onSuccess,null);
          }

          public void DoPOSStart(string posid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("DoPOSStart",new HashObject(new string[]{"posid"},posid),onSuccess,null);
          }

          /// <summary>
          /// IsBinding is the only call here whose result type is string rather than bool.
          /// </summary>
          public void IsBinding(string posid, WebServiceSucceedEventHandler<string> onSuccess)
          {
               Invoke<string>("IsBinding",new HashObject(new string[]{"posid"},posid),onSuccess,null);
          }

     }
     
}
