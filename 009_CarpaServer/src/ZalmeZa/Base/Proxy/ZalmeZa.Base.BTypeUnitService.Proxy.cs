/*
 * Issues Delete by numeric id and BatchDelete with a HashObject of data against one ajax service
 * path. Both use the non-generic Invoke and a plain WebServiceSucceedEventHandler, so no typed
 * result is declared for the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class BTypeUnitServiceProxy : PageServiceProxy
	 {    
          public BTypeUnitServiceProxy():base("ZalmeZa/ZalmeZa.Base.BTypeUnitService.ajax")
          { }


          public void Delete(int id, WebServiceSucceedEventHandler onSuccess)
          {
               Invoke("Delete",new HashObject(new string[]{"id"},id),onSuccess,null);
          }

          public void BatchDelete(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
          {
               Invoke("BatchDelete",new HashObject(new string[]{"data"},data),onSuccess,null);
          }

     }
     
}
