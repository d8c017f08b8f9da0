/*
 * Client proxy for the QP.Base OperationSortList service. It has a callback-only delete, plus an
 * existence check offered both as a callback form and as a direct form that returns the bool from
 * Invoke<bool>.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.QP.Base.Proxy
{
	public class OperationSortListServiceProxy : PageServiceProxy
	{
		public OperationSortListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.OperationSortListService.ajax")
		{
		}

		/// <summary>
		/// Sends data as one argument, and the callback receives an int.
		/// </summary>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodNameDCBNHUREPZ = "DelData";
			string[] parameterNamesDCBNHUREPZ = new string[] { "data" };
			object[] parameterValuesDCBNHUREPZ = new object[] { data };
			base.Invoke(methodNameDCBNHUREPZ, new HashObject(parameterNamesDCBNHUREPZ, parameterValuesDCBNHUREPZ), onSuccess,null);
		}
		/// <summary>
		/// The callback form of IfHave delivers a bool to onSuccess and returns void.
		/// </summary>
		public void IfHave(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameJNOXTUJDXA = "IfHave";
			string[] parameterNamesJNOXTUJDXA = new string[] { "typeid" };
			object[] parameterValuesJNOXTUJDXA = new object[] { typeid };
			base.Invoke(methodNameJNOXTUJDXA, new HashObject(parameterNamesJNOXTUJDXA, parameterValuesJNOXTUJDXA), onSuccess,null);
		}
		/// <summary>
		/// Builds the same single-entry hash keyed typeid, but returns the bool that
		/// Invoke&lt;bool&gt; produces.
		/// </summary>
		public bool IfHave(string typeid)
		{
			string methodNamePPJLTRBPTQ = "IfHave";
			string[] parameterNamesPPJLTRBPTQ = new string[] { "typeid" };
			object[] parameterValuesPPJLTRBPTQ = new object[] { typeid };
			return base.Invoke<bool>(methodNamePPJLTRBPTQ, new HashObject(parameterNamesPPJLTRBPTQ, parameterValuesPPJLTRBPTQ));
		}
	}

}
