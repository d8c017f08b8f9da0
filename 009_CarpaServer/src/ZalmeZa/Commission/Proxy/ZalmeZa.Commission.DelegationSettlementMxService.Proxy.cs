/*
 * Only sets the ajax service path for this proxy and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Commission.Proxy
{
	
     public class DelegationSettlementMxServiceProxy : PageServiceProxy
	 {    
          public DelegationSettlementMxServiceProxy():base("ZalmeZa/ZalmeZa.Commission.DelegationSettlementMxService.ajax")
          { }

     }
     
}
