/*
 * Binds the proxy to one ajax service path and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Common.Proxy
{
	
     public class VoucherTypeSelectorServiceProxy : PageServiceProxy
	 {    
          public VoucherTypeSelectorServiceProxy():base("ZalmeZa/ZalmeZa.Common.VoucherTypeSelectorService.ajax")
          { }

     }
     
}
