/*
 * Binds the proxy to one ajax service path and declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows;
using System.Windows.Controls;

namespace ZalmeZa.Crm.Proxy
{
     public class CRMEtypeSelectorServiceProxy : PageServiceProxy
	 {    
          public CRMEtypeSelectorServiceProxy():base("ZalmeZa/ZalmeZa.Crm.CRMEtypeSelectorService.ajax")
          { }

     }
     
}
