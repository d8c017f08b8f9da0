/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * CheckeSkBillConfig service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Account.Proxy
{
	public class CheckeSkBillConfigServiceProxy : PageServiceProxy
	{
		public CheckeSkBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckeSkBillConfigService.ajax")
		{
		}

	}

}
