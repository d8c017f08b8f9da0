/*
 * Declares a PageServiceProxy subclass whose only member is a constructor that fixes the
 * ProductFilter service path.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Base.Proxy
{
	public class ProductFilterServiceProxy : PageServiceProxy
	{
		public ProductFilterServiceProxy() : base("CarpaServer/CarpaServer.Base.ProductFilterService.ajax")
		{
		}

	}

}
