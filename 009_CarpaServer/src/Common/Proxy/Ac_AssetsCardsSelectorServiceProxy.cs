/*
 * Proxy for GetSearch, which sends one IHashObject under the key "par" and gets an IList back.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class Ac_AssetsCardsSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public Ac_AssetsCardsSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.Ac_AssetsCardsSelectorService.ajax")
		{
		}
		
		/// <summary>
		/// Callback overload: the list is passed to onSuccess, and the method returns nothing.
		/// </summary>
		public void GetSearch(
		/* param */Carpa.Collections.IHashObject par,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetSearch",
				new Carpa.Collections.HashObject(new string[] { "par" }, par),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct overload: returns the list that Invoke yields for the same name and argument.
		/// </summary>
		public System.Collections.IList GetSearch(
		/* param */Carpa.Collections.IHashObject par
		)
		{
			return this.Invoke<System.Collections.IList>(
				"GetSearch",
				new Carpa.Collections.HashObject(new string[] { "par" }, par)
			);
		}
	}
}
