/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * StockPtypeBuyInput service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.QP.Stat.Proxy
{
	public class StockPtypeBuyInputServiceProxy : PageServiceProxy
	{
		public StockPtypeBuyInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeBuyInputService.ajax")
		{
		}

	}

}
