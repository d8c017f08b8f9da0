/*
 * Wraps the GetQueyData operation of one ajax service path in two overloads. Both build the same
 * HashObject with par under the key "par". The callback form returns nothing, while the other form
 * returns Invoke's HashObject result directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Common.Proxy
{
	
     public class AssistCheckItemsDetailSelectorServiceProxy : PageServiceProxy
	 {    
          public AssistCheckItemsDetailSelectorServiceProxy():base("ZalmeZa/ZalmeZa.Common.AssistCheckItemsDetailSelectorService.ajax")
          { }


          public void GetQueyData(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
          {
               Invoke<Carpa.Collections.IHashObject>("GetQueyData",new HashObject(new string[]{"par"},par),onSuccess,null);
          }

          /// <summary>
          /// The operation name is written "GetQueyData", and it must stay identical to the one in
          /// the callback overload.
          /// </summary>
          public Carpa.Collections.IHashObject GetQueyData(Carpa.Collections.IHashObject par)
          {
               return Invoke<Carpa.Collections.IHashObject>("GetQueyData",new HashObject(new string[]{"par"},par));
          }

     }
     
}
