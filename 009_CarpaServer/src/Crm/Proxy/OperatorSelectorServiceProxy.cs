/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * OperatorSelector service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Crm.Proxy
{
	public class OperatorSelectorServiceProxy : PageServiceProxy
	{
		public OperatorSelectorServiceProxy() : base("CarpaServer/CarpaServer.Crm.OperatorSelectorService.ajax")
		{
		}

	}

}
