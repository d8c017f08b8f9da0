/*
 * Client proxy for the PosInfoSelectService; it declares no calls of its own beyond its
 * constructor.
 */
using global::System;

using global::System.Net;

using global::System.Collections;

using global::System.Collections.Generic;

using global::Carpa;

using global::Carpa.Net;

using global::Carpa.Collections;



namespace CarpaServer.Base.Proxy

{

	/// <summary>

	/// 自定义类

	///</summary>

	#region PosInfoSelectServiceProxy



	public class PosInfoSelectServiceProxy : PageServiceProxy

	{



		/// <summary>
		/// The ajax path handed to the base constructor names the server-side service this proxy
		/// targets.
		/// </summary>
		public PosInfoSelectServiceProxy() : base("CarpaServer/CarpaServer.Base.PosInfoSelectService.ajax") { }
	}
	#endregion

}
