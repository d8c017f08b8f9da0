/*
 * Only binds the proxy to one ajax service path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Pos.Proxy
{
     public class DeliveryLineServiceProxy : PageServiceProxy
	 {    
          public DeliveryLineServiceProxy():base("ZalmeZa/ZalmeZa.Pos.DeliveryLineService.ajax")
          { }

     }
     
}
