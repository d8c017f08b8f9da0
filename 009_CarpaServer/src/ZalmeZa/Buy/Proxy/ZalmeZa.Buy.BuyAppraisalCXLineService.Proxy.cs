/*
 * Binds the proxy to one ajax service path and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Buy.Proxy
{
	
     public class BuyAppraisalCXLineServiceProxy : PageServiceProxy
	 {    
          public BuyAppraisalCXLineServiceProxy():base("ZalmeZa/ZalmeZa.Buy.BuyAppraisalCXLineService.ajax")
          { }

     }
     
}
