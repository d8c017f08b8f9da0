/*
 * Proxy for the Crm CustomerService endpoint. It has two callback-only methods that send the
 * caller's object under "data" and read replies of different types.
 */
namespace CarpaServer.Crm.Proxy
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Crm;

	/// <summary>
	/// 客户(Crm)服务类
	/// </summary>
	public class CustomerServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 客户(Crm)服务类
		/// </summary>
		public CustomerServiceProxy() : base("CarpaServer/CarpaServer.Crm.CustomerService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Add(IHashObject data, WebServiceSucceedEventHandler<DateTime> onSuccess) {
			// The reply type given to Invoke is DateTime, so onSuccess receives a DateTime rather
			// than a flag.
			this.Invoke<DateTime>("Add", new HashObject(new []{"data"}, new object[]{ data }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Modify(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			// Same "data" key as Add, but the reply is read as an int.
			this.Invoke<int>("Modify", new HashObject(new []{"data"}, new object[]{ data }), onSuccess, null);
		}
	}
}
