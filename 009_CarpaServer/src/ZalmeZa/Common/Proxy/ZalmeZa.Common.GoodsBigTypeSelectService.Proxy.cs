/*
 * Offers one callback-only call, GetPtypeAll, which wraps pageParams under the key "pageParams"
 * and expects an IList result from Invoke.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace ZalmeZa.Common.Proxy
{
     public class GoodsBigTypeSelectServiceProxy : PageServiceProxy
	 {    
          public GoodsBigTypeSelectServiceProxy():base("ZalmeZa/ZalmeZa.Common.GoodsBigTypeSelectService.ajax")
          { }


          public void GetPtypeAll(Carpa.Collections.IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
          {
               Invoke<IList>("GetPtypeAll",new HashObject(new string[]{"pageParams"},pageParams),onSuccess,null);
          }

     }
     
}
