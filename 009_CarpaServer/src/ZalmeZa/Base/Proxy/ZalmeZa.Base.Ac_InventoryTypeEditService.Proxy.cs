/*
 * Sends a single doSave operation to one ajax service path, wrapping par under the key "par", with
 * onSuccess typed to receive a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class Ac_InventoryTypeEditServiceProxy : PageServiceProxy
	 {    
          public Ac_InventoryTypeEditServiceProxy():base("ZalmeZa/ZalmeZa.Base.Ac_InventoryTypeEditService.ajax")
          { }


          public void doSave(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("doSave",new HashObject(new string[]{"par"},par),onSuccess,null);
          }

     }
     
}
