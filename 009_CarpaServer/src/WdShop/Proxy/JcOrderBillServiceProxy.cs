/*
 * Client proxy for the WdShop JcOrderBill service with three asynchronous calls. Each takes one
 * string, wraps it in a single-entry HashObject and passes it to the inherited Invoke with its
 * method name string. Results come back only through the typed callbacks.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.WdShop.Proxy
{
	public class JcOrderBillServiceProxy : PageServiceProxy
	{
		public JcOrderBillServiceProxy() : base("CarpaServer/CarpaServer.WdShop.JcOrderBillService.ajax")
		{
		}

		/// <summary>
		/// Sends typesid as one string, and the callback receives a bool.
		/// </summary>
		public void DoPtypeSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameWYBOPVYAQZ = "DoPtypeSyncService";
			string[] parameterNamesWYBOPVYAQZ = new string[] { "typesid" };
			object[] parameterValuesWYBOPVYAQZ = new object[] { typesid };
			base.Invoke(methodNameWYBOPVYAQZ, new HashObject(parameterNamesWYBOPVYAQZ, parameterValuesWYBOPVYAQZ), onSuccess,null);
		}
		/// <summary>
		/// The argument is one string named billnumberids, and the IHashObject result goes to
		/// onSuccess.
		/// </summary>
		public void UploadPreOrder(string billnumberids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameMMTWFZQAHA = "UploadPreOrder";
			string[] parameterNamesMMTWFZQAHA = new string[] { "billnumberids" };
			object[] parameterValuesMMTWFZQAHA = new object[] { billnumberids };
			base.Invoke(methodNameMMTWFZQAHA, new HashObject(parameterNamesMMTWFZQAHA, parameterValuesMMTWFZQAHA), onSuccess,null);
		}
		/// <summary>
		/// The name sent is PreOrderId as written, capital P included, and the result is an
		/// IHashObject delivered through onSuccess.
		/// </summary>
		public void GetPreOrderByOrderId(string PreOrderId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameIGCTYJVUJQ = "GetPreOrderByOrderId";
			string[] parameterNamesIGCTYJVUJQ = new string[] { "PreOrderId" };
			object[] parameterValuesIGCTYJVUJQ = new object[] { PreOrderId };
			base.Invoke(methodNameIGCTYJVUJQ, new HashObject(parameterNamesIGCTYJVUJQ, parameterValuesIGCTYJVUJQ), onSuccess,null);
		}
	}

}
