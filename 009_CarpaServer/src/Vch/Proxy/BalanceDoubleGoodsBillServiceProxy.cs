/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * BalanceDoubleGoodsBill service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Vch.Proxy
{
	public class BalanceDoubleGoodsBillServiceProxy : PageServiceProxy
	{
		public BalanceDoubleGoodsBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceDoubleGoodsBillService.ajax")
		{
		}

	}

}
