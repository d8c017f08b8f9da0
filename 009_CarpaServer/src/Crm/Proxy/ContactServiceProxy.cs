/*
 * Client proxy for the Crm ContactService path with two asynchronous calls, Add and Edit. Each
 * builds a one-entry HashObject keyed data and passes it to the inherited Invoke.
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
	public class ContactServiceProxy : PageServiceProxy
	{
		public ContactServiceProxy() : base("CarpaServer/CarpaServer.Crm.ContactService.ajax")
		{
		}

		/// <summary>
		/// The callback is the non-generic WebServiceSucceedEventHandler, so no typed result is
		/// delivered to the caller, unlike the generic handlers used elsewhere.
		/// </summary>
		public void Add(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameBTJTYPZDDU = "Add";
			string[] parameterNamesBTJTYPZDDU = new string[] { "data" };
			object[] parameterValuesBTJTYPZDDU = new object[] { data };
			base.Invoke(methodNameBTJTYPZDDU, new HashObject(parameterNamesBTJTYPZDDU, parameterValuesBTJTYPZDDU), onSuccess,null);
		}
		/// <summary>
		/// Identical in shape to Add; only the method name string differs, so the two must not be
		/// swapped.
		/// </summary>
		public void Edit(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameNEZXLDBJNA = "Edit";
			string[] parameterNamesNEZXLDBJNA = new string[] { "data" };
			object[] parameterValuesNEZXLDBJNA = new object[] { data };
			base.Invoke(methodNameNEZXLDBJNA, new HashObject(parameterNamesNEZXLDBJNA, parameterValuesNEZXLDBJNA), onSuccess,null);
		}
	}

}
