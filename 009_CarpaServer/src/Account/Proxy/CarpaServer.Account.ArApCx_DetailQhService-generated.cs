/*
 * Client proxy for the ArApCx_DetailQh service path, exposing three asynchronous calls. Each
 * method packs its arguments into a HashObject of name/value pairs and passes it to the inherited
 * Invoke, along with the method name as a string and the caller's success callback. None of them
 * returns a value directly, so results reach the caller only through onSuccess.
 */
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



namespace CarpaServer.Account.Proxy
{
	public class ArApCx_DetailQhServiceProxy : PageServiceProxy
	{
		public ArApCx_DetailQhServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApCx_DetailQhService.ajax")
		{
		}

		/// <summary>
		/// Sends the whole data hash as a single argument named data, and the callback is typed to
		/// receive an IHashObject back.
		/// </summary>
		public void GetPreArApTotal(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameSVARTRTDSN = "GetPreArApTotal";
			string[] parameterNamesSVARTRTDSN = new string[] { "data" };
			object[] parameterValuesSVARTRTDSN = new object[] { data };
			base.Invoke(methodNameSVARTRTDSN, new HashObject(parameterNamesSVARTRTDSN, parameterValuesSVARTRTDSN), onSuccess,null);
		}
		/// <summary>
		/// The four identifiers all travel as strings in the order billtype, billnumberid, id,
		/// flag, and the callback expects an int.
		/// </summary>
		public void DelTeamNo(string billtype, string billnumberid, string id, string flag, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodNameILFLOTDLFL = "DelTeamNo";
			string[] parameterNamesILFLOTDLFL = new string[] { "billtype", "billnumberid", "id", "flag" };
			object[] parameterValuesILFLOTDLFL = new object[] { billtype, billnumberid, id, flag };
			base.Invoke(methodNameILFLOTDLFL, new HashObject(parameterNamesILFLOTDLFL, parameterValuesILFLOTDLFL), onSuccess,null);
		}
		/// <summary>
		/// Takes the same arguments as DelTeamNo with teamno appended last. Adding or renaming a
		/// parameter means editing the names array and the values array together so their positions
		/// still match.
		/// </summary>
		public void AddTeamNo(string billtype, string billnumberid, string id, string flag, string teamno, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodNameEWWNXIMJUX = "AddTeamNo";
			string[] parameterNamesEWWNXIMJUX = new string[] { "billtype", "billnumberid", "id", "flag", "teamno" };
			object[] parameterValuesEWWNXIMJUX = new object[] { billtype, billnumberid, id, flag, teamno };
			base.Invoke(methodNameEWWNXIMJUX, new HashObject(parameterNamesEWWNXIMJUX, parameterValuesEWWNXIMJUX), onSuccess,null);
		}
	}

}
