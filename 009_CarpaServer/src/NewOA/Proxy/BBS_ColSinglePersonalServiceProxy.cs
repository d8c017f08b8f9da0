/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * BBS_ColSinglePersonal service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColSinglePersonalServiceProxy : PageServiceProxy
	{
		public BBS_ColSinglePersonalServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColSinglePersonalService.ajax")
		{
		}

	}

}
