/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * carWashInput service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.QP.Repair.Proxy
{
	public class carWashInputServiceProxy : PageServiceProxy
	{
		public carWashInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.carWashInputService.ajax")
		{
		}

	}

}
