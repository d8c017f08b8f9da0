/*
 * Provides one callback-only call, QueryMenus, which sends the int NavTag under the key "NavTag"
 * and expects an IList result.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace ZalmeZa.NavUrl.Proxy
{
     public class A8Start_NavTagMenuServiceProxy : PageServiceProxy
	 {    
          public A8Start_NavTagMenuServiceProxy():base("ZalmeZa/ZalmeZa.NavUrl.A8Start_NavTagMenuService.ajax")
          { }


          /// <summary>
          /// The key string "NavTag" is capitalised exactly like the parameter.
          /// </summary>
          public void QueryMenus(int NavTag, WebServiceSucceedEventHandler<IList> onSuccess)
          {
               Invoke<IList>("QueryMenus",new HashObject(new string[]{"NavTag"},NavTag),onSuccess,null);
          }

     }
     
}
