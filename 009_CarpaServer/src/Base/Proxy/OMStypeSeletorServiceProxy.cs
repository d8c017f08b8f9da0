/*
 * Client proxy for the OMStypeSeletorService ajax path, with one remote call, GetFullName, which
 * takes no arguments and yields a string.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class OMStypeSeletorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public OMStypeSeletorServiceProxy() : base("CarpaServer/CarpaServer.Base.OMStypeSeletorService.ajax")
		{
		}

		/// <summary>
		/// Sends an empty argument table and passes the string result to onSuccess instead of
		/// returning it.
		/// </summary>
		public void GetFullName(WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("GetFullName", new HashObject(), onSuccess);
		}

		public string GetFullName()
		{
			return Invoke<string>("GetFullName", new HashObject());
		}
	}
}
