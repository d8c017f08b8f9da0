using System.ServiceModel;
using Carpa.Data;
using Carpa.Data.Linq;
using Carpa.Data.Acl;
using Carpa.Data.DbProvider;
using Carpa.Soa.Client;
using Galbenia.Web;
using Galbenia.Web.Mvc;
using Carpa.Utility;
using Carpa.Utility.Excel;
using Carpa.IO;
using Carpa.Mail;
using Galbenia.Web.Acl;
using Carpa.Context;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Logging;
using Carpa.Json;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.UI;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;



namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// Client proxy for the remote stop reason service; it only fixes the service address.
	/// </summary>
	public class StopReasonServiceProxy : PageServiceProxy
	{
		public StopReasonServiceProxy() : base("CarpaServer/CarpaServer.Vch.StopReasonService.ajax")
		{
		}

	}

}
