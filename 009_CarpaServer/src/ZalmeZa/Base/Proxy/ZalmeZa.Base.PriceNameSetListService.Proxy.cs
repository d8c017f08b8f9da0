/*
 * Saves a list through one ajax service path. The whole IList is placed in a HashObject under the
 * key "list" and sent by Invoke, with onSuccess typed for a bool.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace ZalmeZa.Base.Proxy
{
	
     public class PriceNameSetListServiceProxy : PageServiceProxy
	 {    
          public PriceNameSetListServiceProxy():base("ZalmeZa/ZalmeZa.Base.PriceNameSetListService.ajax")
          { }


          public void Save(IList list, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Save",new HashObject(new string[]{"list"},list),onSuccess,null);
          }

     }
     
}
