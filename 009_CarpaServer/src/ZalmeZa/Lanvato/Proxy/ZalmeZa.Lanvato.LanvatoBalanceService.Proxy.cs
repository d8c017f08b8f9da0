/*
 * Binds the proxy to one ajax service path and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Lanvato.Proxy
{
	
     public class LanvatoBalanceServiceProxy : PageServiceProxy
	 {    
          public LanvatoBalanceServiceProxy():base("ZalmeZa/ZalmeZa.Lanvato.LanvatoBalanceService.ajax")
          { }

     }
     
}
