/*
 * Forwards doFilter calls to a remote ajax service, wrapping the argument in a hash keyed "par"
 * and returning the service's list through a callback or directly.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
	public class CountDownAtypeSelectorServiceProxy : PageServiceProxy {

		/// <summary>
		/// The base receives the service's ajax endpoint path, and both doFilter calls below go to
		/// it.
		/// </summary>
		public CountDownAtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CountDownAtypeSelectorService.ajax") { 
		}

		// Asynchronous method
		public void doFilter(IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("doFilter", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null);
		}

		// Synchronous method
		public IList doFilter(IHashObject par) {
			return Invoke<IList>("doFilter", new HashObject(new string[]{"par"}, new object[]{par}));
		}
	}
}
