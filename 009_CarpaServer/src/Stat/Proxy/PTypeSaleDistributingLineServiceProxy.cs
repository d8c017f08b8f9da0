/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * PTypeSaleDistributingLine service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Stat.Proxy
{
	public class PTypeSaleDistributingLineServiceProxy : PageServiceProxy
	{
		public PTypeSaleDistributingLineServiceProxy() : base("CarpaServer/CarpaServer.Stat.PTypeSaleDistributingLineService.ajax")
		{
		}

	}

}
