/*
 * Binds the proxy to one ajax service path and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Common.Proxy
{
	
     public class VourcherCommonlyTempSearchFilterServiceProxy : PageServiceProxy
	 {    
          public VourcherCommonlyTempSearchFilterServiceProxy():base("ZalmeZa/ZalmeZa.Common.VourcherCommonlyTempSearchFilterService.ajax")
          { }

     }
     
}
