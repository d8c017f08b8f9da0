/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * btypeBuySort service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.QP.Vch.Proxy
{
	public class btypeBuySortServiceProxy : PageServiceProxy
	{
		public btypeBuySortServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.btypeBuySortService.ajax")
		{
		}

	}

}
