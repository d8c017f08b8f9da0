/*
 * Binds the proxy to one ajax service path and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Common.Proxy
{
	
     public class SearchPTypeFreeCustomItemServiceProxy : PageServiceProxy
	 {    
          public SearchPTypeFreeCustomItemServiceProxy():base("ZalmeZa/ZalmeZa.Common.SearchPTypeFreeCustomItemService.ajax")
          { }

     }
     
}
