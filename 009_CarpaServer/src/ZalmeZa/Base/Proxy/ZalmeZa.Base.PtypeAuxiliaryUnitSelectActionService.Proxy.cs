/*
 * Binds the proxy to one ajax service path and adds no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class PtypeAuxiliaryUnitSelectActionServiceProxy : PageServiceProxy
	 {    
          public PtypeAuxiliaryUnitSelectActionServiceProxy():base("ZalmeZa/ZalmeZa.Base.PtypeAuxiliaryUnitSelectActionService.ajax")
          { }

     }
     
}
