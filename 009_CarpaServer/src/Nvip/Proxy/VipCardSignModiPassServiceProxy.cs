/*
 * Client proxy for the VipCardSignModiPass service. It offers ReadVipCardInfo in two forms: one
 * delivers the result to a callback, and the other returns it from Invoke<IHashObject>. SavePass
 * is callback-only.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Nvip.Proxy
{
	public class VipCardSignModiPassServiceProxy : PageServiceProxy
	{
		public VipCardSignModiPassServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardSignModiPassService.ajax")
		{
		}

		/// <summary>
		/// The callback form takes vipcardid and hands the resulting IHashObject to onSuccess; the
		/// method returns void.
		/// </summary>
		public void ReadVipCardInfo(string vipcardid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameHBOZINMYIW = "ReadVipCardInfo";
			string[] parameterNamesHBOZINMYIW = new string[] { "vipcardid" };
			object[] parameterValuesHBOZINMYIW = new object[] { vipcardid };
			base.Invoke(methodNameHBOZINMYIW, new HashObject(parameterNamesHBOZINMYIW, parameterValuesHBOZINMYIW), onSuccess,null);
		}
		/// <summary>
		/// Builds the same name/value hash as the callback overload, but returns the value that
		/// Invoke&lt;IHashObject&gt; produces directly to the caller.
		/// </summary>
		public IHashObject ReadVipCardInfo(string vipcardid)
		{
			string methodNameWLYWVAWBHA = "ReadVipCardInfo";
			string[] parameterNamesWLYWVAWBHA = new string[] { "vipcardid" };
			object[] parameterValuesWLYWVAWBHA = new object[] { vipcardid };
			return base.Invoke<IHashObject>(methodNameWLYWVAWBHA, new HashObject(parameterNamesWLYWVAWBHA, parameterValuesWLYWVAWBHA));
		}
		/// <summary>
		/// The non-generic callback carries no typed result.
		/// </summary>
		public void SavePass(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameLBWMPVZQJI = "SavePass";
			string[] parameterNamesLBWMPVZQJI = new string[] { "obj" };
			object[] parameterValuesLBWMPVZQJI = new object[] { obj };
			base.Invoke(methodNameLBWMPVZQJI, new HashObject(parameterNamesLBWMPVZQJI, parameterValuesLBWMPVZQJI), onSuccess,null);
		}
	}

}
