/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * BTypeArLimit service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Sale.Proxy
{
	public class BTypeArLimitServiceProxy : PageServiceProxy
	{
		public BTypeArLimitServiceProxy() : base("CarpaServer/CarpaServer.Sale.BTypeArLimitService.ajax")
		{
		}

	}

}
