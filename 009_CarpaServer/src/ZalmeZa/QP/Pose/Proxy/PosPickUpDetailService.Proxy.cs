/*
 * Binds the proxy to one ajax service path and declares no operations.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows;

namespace ZalmeZa.QP.Pose.Proxy
{
     public class PosPickUpDetailServiceProxy : PageServiceProxy
	 {    
          public PosPickUpDetailServiceProxy():base("ZalmeZa/ZalmeZa.QP.Pose.PosPickUpDetailService.ajax")
          { }

     }
     
}
