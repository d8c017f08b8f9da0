/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * Js_BassetReportHistroyBase service path.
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
	public class Js_BassetReportHistroyBaseServiceProxy : PageServiceProxy
	{
		public Js_BassetReportHistroyBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_BassetReportHistroyBaseService.ajax")
		{
		}

	}

}
