/*
 * Wraps the GetPath and Delete operations of one ajax service path by building a HashObject of
 * named arguments and calling the inherited Invoke. GetPath also has a form that returns the
 * string directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class Ac_CashMoneyItemsListServiceProxy : PageServiceProxy
	 {    
          public Ac_CashMoneyItemsListServiceProxy():base("ZalmeZa/ZalmeZa.Base.Ac_CashMoneyItemsListService.ajax")
          { }


          public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
          {
               Invoke<string>("GetPath",new HashObject(new string[]{"typeId"},typeId),onSuccess,null);
          }

          public string GetPath(string typeId)
          {
               return Invoke<string>("GetPath",new HashObject(new string[]{"typeId"},typeId));
          }

          /// <summary>
          /// Both keys and both values are listed in the same order, so "obj" goes with obj and
          /// "pagerId" with pagerId.
          /// </summary>
          public void Delete(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Delete",new HashObject(new string[]{"obj","pagerId"},obj,pagerId),onSuccess,null);
          }

     }
     
}
